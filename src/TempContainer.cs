/*
 * Lays out letter slots. AddTempPrefeb creates a slot named after the lowercased letter, only for
 * indices 0 to 5, each 112 units right of the last. OverABC adds an "over" slot on the second row
 * and moves a copy of the dropped tile into it. EndStage restores both start positions saved in
 * Start and destroys all children.
 */
using System.Collections.Generic;
using UnityEngine;

public class TempContainer : MonoBehaviour
{
    public List<Vector3> tempV3Position;

    public GameObject tempPrefeb;

    public Vector3 firstV3;
    public Vector3 secondV3;
    public List<Vector3> settingV3;

    public ABCContainer abcContainer;


    // Use this for initialization
    void Start()
    {
        abcContainer = GameObject.Find("ABCContainer").GetComponent<ABCContainer>();


        // settingV3 must already hold two entries. They keep the starting positions that EndStage
        // restores.
        settingV3[0] = firstV3;
        settingV3[1] = secondV3;
    }

    // temp prefeb create
    void AddTempPrefeb(AnswerInfo info)
    {
        // For a 7-letter word, letters 0 to 5 get slots at firstV3.x, +112, up to +560, and the
        // seventh gets none.
        if (info.i < 6)
        {
            // default
            GameObject tempObject = Instantiate(tempPrefeb, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;

            tempObject.name = info.abc.ToLower();

            tempObject.transform.parent = transform;
            tempObject.transform.localScale = Vector3.one;
            tempObject.transform.localPosition = firstV3;
            firstV3.x += 112;
        }
    }

    // abc check
    void OverABC(GameObject go)
    {

        GameObject overObject = Instantiate(tempPrefeb, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        overObject.name = "over" + go.name;
        overObject.transform.parent = transform;
        overObject.transform.localScale = Vector3.one;
        overObject.transform.localPosition = secondV3;
        secondV3.x += 112;

        // The copy sits in the new slot with its collider off, and the dropped original is
        // destroyed.
        GameObject tempObject = Instantiate(go, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;

        tempObject.transform.parent = overObject.transform;
        tempObject.name = "aabb" + go.name;
        tempObject.transform.localPosition = new Vector3(0, -0.8f, -1f);
        tempObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        tempObject.transform.localScale = abcContainer.abcSize;
        tempObject.collider.enabled = false;
        Destroy(go);

    }

    // 다음 문제로
    void EndStage()
    {
        firstV3 = settingV3[0];
        secondV3 = settingV3[1];

        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during the
            // loop and every child is reached.
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
