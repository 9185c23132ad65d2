/*
 * Lays out a row of progress marks under this object. The answer prefab is used only when the
 * message is exactly "answer"; any other string gives the wrong-answer prefab.
 */
using UnityEngine;

public class Progress : MonoBehaviour
{
    public GameObject AnswerPrefeb;
    public GameObject WrongAnswerPrefeb;
    public Vector3 defaultV3;

    void ProgressMark(string check)
    {
        if (check.CompareTo("answer") == 0)
        {
            GameObject newFab = Instantiate(AnswerPrefeb, defaultV3, Quaternion.identity) as GameObject;
            newFab.transform.parent = transform;
            newFab.transform.localScale = new Vector3(70f, 70f, 0f);
            newFab.transform.localPosition = defaultV3;
            // Each mark shifts the next one right by 95, so marks land at x, x+95, x+190 and so
            // on.
            defaultV3.x += 95;
        }
        else
        {
            GameObject newFab = Instantiate(WrongAnswerPrefeb, defaultV3, Quaternion.identity) as GameObject;
            newFab.transform.parent = transform;
            newFab.transform.localScale = new Vector3(70f, 70f, 0f);
            newFab.transform.localPosition = defaultV3;
            defaultV3.x += 95;
        }
    }

}
