/*
 * Runs endless mode. A countdown and the count of tracked enemies decide when UpdateWaveCount
 * advances the wave. Each advance updates the wave label, talking-head dialog and stored record,
 * and spawns followers on even waves. It then picks the next enemy group or a miniboss and spawns
 * after a 3-second APC warning or a 2.5-second delay. No wave advances while a miniboss is listed,
 * until RemoveMiniBoss clears it. Enemies are tracked only as a count: RemoveFromList drops the
 * first entry whichever enemy died.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;


/// <summary>
/// Holds one wave's enemy prefabs. Enemy i spawns at _enemySpawnPoints[i], so a wave cannot hold
/// more enemies than there are spawn points.
/// </summary>
[Serializable] public class WaveScript
{
    public GameObject[] Enemies;
}

public class EndlessModeManager : MonoBehaviour
{
    public delegate void WaveUpdates();
    public delegate void SpawnFunctions();

    private MenuLogic menu;
    private bool alreadyPlayedCheer;

    [Header("Enemy Waves"), Tooltip("What and how many enemies would you like to have in this wave?")]
    public WaveScript[] _enemyWaves;

    //Boss or Miniboss
    public GameObject _miniboss;

    //Spawn Points
    [Header("Spawn Points")]
    public Transform[] _followerSpawnPoints;

    public GameObject _followerPrefab;

    public Transform[] _enemySpawnPoints;

    public Transform _miniBossSpawnPoint;
    public GameObject followerSpawner;

    [Space(20f)]
    public EndlessModeVariableUpdates EMVU;

    public GameObject _apcWarning;

    public int _waveCount;
    public Text waveText;
    public int _enemyIndex;

    /// <summary>
    /// Seconds between waves. _time counts down from this, and a wave advances only after it
    /// reaches zero with at most three tracked enemies left.
    /// </summary>
    public float _nextWaveThreshold;
    public float _startTime;
    private float _time;

    public TalkingHeadSystemLogic talkingHead;

    private bool _repeat;

    /// <summary>
    /// Follower budget. Each batch is subtracted and spawning stops once it reaches zero or below,
    /// so the last batch can take it below zero.
    /// </summary>
    public int _followerLimit;

    public List<GameObject> _minibossList = new List<GameObject>();

    public List<GameObject> _activeEnemies = new List<GameObject>();

    [SerializeField]
    private Animator _alarmedFollower;

    [SerializeField]
    private Animator _alarmHornAnimator;

    [SerializeField]
    private AudioSource _alarmHorn;

    public GameObject[] _arrows;

    public bool _minibossActive
    {
        get
        {
            return _minibossList.Count > 0;
        }
    }

    public TextMesh finishText;
    public TextMesh newRecordText;

    // Start
    // Use this for initialization
    void Start()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        // The timer starts full: the first group spawns immediately below, and the next advance
        // waits at least _nextWaveThreshold seconds.
        _time = _nextWaveThreshold;
        SpawnEnemies(_enemyIndex);
        UpdateFinishText();
        talkingHead = GameObject.Find("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic>();
    }

    // Update
    // Update is called once per frame
    void Update()
    {
        Timer();

        // If the first tracked entry has been destroyed, the whole list is cleared, so the count
        // falls to zero even if later entries are still alive.
        if (_activeEnemies.Count > 0 && _activeEnemies[0] == null)
        {
            _activeEnemies.Clear();
        }

        if (_time <= 0 && _activeEnemies.Count <= 3)
        {
            UpdateWaveCount();
        }
    }

    public void UpdateFinishText()
    {
        switch (LanguageEvents.current.languageIndex)
        {
            case 1:
                // Built from the current label text, so it reflects the last wave shown. Start
                // calls it once before any wave has advanced.
                finishText.text = "The Revolution \nsurvived \n" + waveText.text + " waves.";
                break;

            case 2:
                finishText.text = "La Révolution \na résisté à \n" + waveText.text + " assauts.";
                break;

            case 3:
                finishText.text = "Die Revolution \nüberlebte \n" + waveText.text + " Wellen.";
                break;

            case 4:
                finishText.text = "第 " + waveText.text + "\n波の革命 \nを生き残った";
                break;

            case 5:
                finishText.text = "A Revolução \nsobreviveu à \n" + waveText.text + " ondas.";
                break;

            case 6:
                finishText.text = "Революция \nпережила \n" + waveText.text + " волн.";
                break;

            case 7:
                finishText.text = "La revolución \nsobrevivió \n" + waveText.text + " olas.";
                break;

            default:
                Debug.Log("Had to use English Default on language switch statement");
                finishText.text = "The Revolution \nsurvived \n" + waveText.text + " waves.";
                break;
        }

        // The record line stays empty unless a new record was reached during this run.
        newRecordText.text = string.Empty;
        if (alreadyPlayedCheer)
        {
            switch (LanguageEvents.current.languageIndex)
            {
                case 1:
                    newRecordText.text = "A new record!";
                    break;

                case 2:
                    newRecordText.text = "Un nouveau record!";
                    break;

                case 3:
                    newRecordText.text = "Ein neuer Rekord!";
                    break;

                case 4:
                    newRecordText.text = "新記録だ！";
                    break;

                case 5:
                    newRecordText.text = "Um novo recorde!";
                    break;

                case 6:
                    newRecordText.text = "Новый рекорд!";
                    break;

                case 7:
                    newRecordText.text = "¡Un nuevo récord!";
                    break;

                default:
                    Debug.Log("Had to use English Default on language switch statement");
                    newRecordText.text = "A new record!";
                    break;

            }
        }
    }

    // Updates Wave Count

    private void UpdateWaveCount()
    {
        // These guards repeat Update's conditions and also block advancing while a miniboss is
        // listed.
        if (_minibossActive || _time > 0)
        {
            return;
        }

        if(_activeEnemies.Count > 3)
        {
            return;
        }

        // Once the menu reports the game over, the count stops rising but the rest of the advance
        // still runs.
        if(menu.isOver == false)
        {
            _waveCount++;
        }
        // The label shows one more than the count: after the first advance _waveCount is 1 and the
        // label reads 2.
        waveText.text = (_waveCount + 1).ToString(); // send wave until wave is cleared/killed
        talkingHead.RunEndlessDialog(_waveCount);

        // The cheer sound plays at most once per run and never for wave 1. If the first record
        // comes at wave 1 the flag is still set, so no cheer follows later.
        bool cheer = menu.ReceiveWave(_waveCount + 1);

        if (cheer && !alreadyPlayedCheer)
        {
            alreadyPlayedCheer = true;
            if (_waveCount > 1)
            {
                GetComponent<AudioSource>().Play();
            }
        }

        _time = _nextWaveThreshold;

        if (_waveCount % 2 == 0)
        {
            // Integer Random.Range excludes its maximum, so with 4 follower spawn points this
            // frees 1 to 3 followers.
            SpawnFollowers(UnityEngine.Random.Range(1, _followerSpawnPoints.Length));
        }
          

  

        // Up to the scripted wave count, groups run in order as SpawnEnemies advances _enemyIndex.
        // Past it, multiples of 9 add a miniboss and keep the previous index. Multiples of 4 force
        // index 3. Other waves pick a random index from 0 to Length − 3. For example, wave 36
        // spawns a miniboss, wave 12 uses index 3, and wave 13 is random.
        if (_waveCount > _enemyWaves.Length)
        {
            if (_waveCount % 9 == 0)
            {
                SpawnMiniboss();

            } else if(_waveCount % 4 != 0 && _waveCount % 9 != 0)
            {
                _enemyIndex = UnityEngine.Random.Range(0, _enemyWaves.Length - 2);
            } else
            {
                _enemyIndex = 3; //Final Enemy
            }
        }

        // Index 3, or an index above 4 on a multiple of 9, shows the APC warning and arrows for 3
        // seconds before spawning. All other waves spawn after 2.5 seconds. Both paths spawn the
        // current group, miniboss waves included.
        if (_enemyIndex == 3 || (_enemyIndex > 4 && _waveCount % 9 == 0))
        {
            _apcWarning.SetActive(true);
            StartCoroutine(UnshowWarning(3f));
            for (int i = 0; i < _arrows.Length; i++)
            {
                _arrows[i].SetActive(true);
            }
        }
        else
        {
            StartCoroutine(SpawnWave());
        }
    }

    private void SpawnFollowers(int _numFollowers)
    {
        if (_followerLimit <= 0)
        {
            return;
        }

        _followerLimit -= _numFollowers;

        followerSpawner.SendMessage("Liberate",_numFollowers);
    }

    // Spawn Enemies
    /// <summary>
    /// Spawn Enemies in _enemyWaves[_enemyIndex].Enemies Array.
    /// </summary>
    private void SpawnEnemies(int _enemyCount)
    {
        SetAlarmAnimations();
        SetAlarmSFX();
        // An index at or past the array length spawns nothing and does not advance, though the
        // alarm still starts.
        if (_enemyCount < _enemyWaves.Length)
        {
            for (int i = 0; i < _enemyWaves[_enemyCount].Enemies.Length; i++)
            {
                GameObject obj = Instantiate(_enemyWaves[_enemyCount].Enemies[i], _enemySpawnPoints[i].position, Quaternion.identity);
                // Every wave prefab needs an EndlessModeVariableUpdates component. The flag is set
                // right after Instantiate, before that component's Start runs, so the endless
                // adjustments apply.
                obj.GetComponent<EndlessModeVariableUpdates>()._isEndlessMode = true;

                AddToList(obj);
            }

            _enemyIndex+=1;
        }

    }

    // Spawn Minibosses
    private void SpawnMiniboss()
    {
        SetAlarmAnimations();
        SetAlarmSFX();
        GameObject _bossOrMinibossInstance = Instantiate(_miniboss, _miniBossSpawnPoint.position, Quaternion.identity);
        // While this list is non-empty, _minibossActive holds and waves stop advancing.
        _minibossList.Add(_bossOrMinibossInstance);
    }

    private IEnumerator UnshowWarning(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        _apcWarning.SetActive(false);
        for (int i = 0; i < _arrows.Length; i++)
        {
            _arrows[i].SetActive(false);
        }
        SpawnEnemies(_enemyIndex);
    }

    private IEnumerator SpawnWave()
    {
        yield return new WaitForSeconds(2.5f);
        SpawnEnemies(_enemyIndex);
    }

    #region ANIMATION_AND_SFX
    private void SetAlarmAnimations()
    {
        string boolName = "IsAlarmed";
        _alarmedFollower.SetBool(boolName, true);
        _alarmHornAnimator.SetBool(boolName, true);
    }

    private void SetAlarmSFX()
    {
        // The horn keeps looping until loop is set false, after which the current cycle finishes.
        _alarmHorn.Play();
        _alarmHorn.loop = true;
    }

    private void StopAlarm()
    {
        _alarmHorn.loop = false;
        _alarmHornAnimator.SetBool("IsAlarmed", false);
    }
    #endregion

    // Timer
    private void Timer()
    {
        _time -= Time.deltaTime;
    }

    // Adds to List
    public void AddToList(GameObject _enemyToAdd)
    {
        _activeEnemies.Add(_enemyToAdd);
    }

    // Removes from List

    public void RemoveFromList()
    {
        // Only the list's length matters to wave timing, so the oldest entry is dropped rather
        // than the enemy that died.
        if (_activeEnemies.Count > 0)
        {
            _activeEnemies.RemoveAt(0);
        }
    }

    public void RemoveMiniBoss()
    {
        _minibossList.Clear();
    }
}
