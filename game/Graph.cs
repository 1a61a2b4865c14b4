/*
 * Plots one of four functions of x over 0 to 1 as a row of particles. CreatePoints spaces the
 * points evenly along x and sets their red channel to x. Each Update rebuilds the points when
 * resolution changes, sets each point's height and green channel to f(x), and pushes the array
 * into the attached ParticleSystem.
 */
using UnityEngine;

public class Graph : MonoBehaviour
{

    [Range(10, 100)]
    public int resolution = 10;

    public enum FunctionOption
    {
        Linear,
        Exponential,
        Parabola,
        Sine
    };

    public FunctionOption function;

    private int currentResolution;

    private ParticleSystem.Particle[] points;

    private delegate float FunctionDelegate(float x);

    /// <summary>
    /// The order must match FunctionOption, because Update indexes this array by the enum's integer
    /// value.
    /// </summary>
    private static FunctionDelegate[] functionDelegates = {
        Linear,
        Exponential,
        Parabola,
        Sine
    };

    private static float Linear(float x)
    {
        return x;
    }

    private static float Exponential(float x)
    {
        return x * x;
    }

    private static float Parabola(float x)
    {
        // Maps 0..1 onto -1..1, so the curve runs 1, 0, 1 across the range.
        x = 2f * x - 1f;
        return x * x;
    }

    private static float Sine(float x)
    {
        // Adding the time since level load shifts the phase each frame, so the wave scrolls
        // sideways.
        return 0.5f + 0.5f * Mathf.Sin(2f * Mathf.PI * x + Time.timeSinceLevelLoad);
    }


    private void CreatePoints()
    {
        currentResolution = resolution;
        points = new ParticleSystem.Particle[resolution];
        // Dividing by resolution - 1 puts the last point exactly at x = 1; with resolution 10 the
        // step is 1/9.
        float increment = 1f / (resolution - 1);
        for (int i = 0; i < resolution; i++)
        {
            float x = i * increment;
            points[i].position = new Vector3(x, 0f, 0f);
            points[i].color = new Color(x, 0f, 0f);
            points[i].size = 0.1f;
        }
    }


    // Update is called once per frame
    void Update()

    {

        if (currentResolution != resolution || points == null)
        {
            CreatePoints();
        }


        FunctionDelegate f = functionDelegates[(int)function];
        for (int i = 0; i < resolution; i++)
        {
            Vector3 position = points[i].position;
            position.y = f(position.x);
            points[i].position = position;

            Color color = points[i].color;
            color.g = position.y;
            points[i].color = color;
        }
        GetComponent<ParticleSystem>().SetParticles(points, points.Length);
    }
}
