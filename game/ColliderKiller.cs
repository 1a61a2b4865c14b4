/*
 * DisableBoth turns off the two assigned colliders and moves renderers to the bg sorting layer.
 * That means the child named character if present, otherwise this object's own renderer, plus the
 * children Flag1 and Flag2 when they exist. It also hides the shadow child.
 */
using UnityEngine;

public class ColliderKiller : MonoBehaviour
{

    public Collider col1;
    public Collider col2;

    public void DisableBoth()
    {
        col1.enabled = false;
        col2.enabled = false;

        Transform temp = transform.Find("character");
        if (temp != null)
        {
            temp.GetComponent<Renderer>().sortingLayerName = "bg";
        }
        else
        {
            GetComponent<Renderer>().sortingLayerName = "bg";
        }

        Transform temp2 = transform.Find("Flag1");
        if(temp2 != null)
        {
            temp2.GetComponent<Renderer>().sortingLayerName = "bg";
        }

        Transform temp3 = transform.Find("Flag2");
        if (temp3 != null)
        {
            temp3.GetComponent<Renderer>().sortingLayerName = "bg";
        }

        try
        {
            // A missing shadow child makes this line throw, and the empty catch ignores it.
            transform.Find("shadow").gameObject.SetActive(false);
        }
        catch
        {

        }
    }
}
