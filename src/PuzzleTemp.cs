/*
 * Drop target slot for letter tiles. An ABCAnswer whose name equals this slot's name is copied
 * into the slot at ABCContainer's size and told Matching and Checking. The dropped original is
 * then destroyed. Any other ABCAnswer gets Retry, and objects without ABCAnswer are ignored.
 */
using UnityEngine;

public class PuzzleTemp : MonoBehaviour
{
    public bool rotatePlacedObject = false;
    public ABCContainer abcContainer;

    void Start()
    {
        abcContainer = GameObject.Find("ABCContainer").GetComponent<ABCContainer>();
        
    }

    void OnDrop(GameObject go)
    {
        // accept only certain objects
        ABCAnswer placeableObject = go.GetComponent<ABCAnswer>();
        if (placeableObject != null)
        {
            if (go.name.CompareTo (transform.name) == 0 )
            {
                GameObject newFab = Instantiate(go, new Vector3(0,0,0),Quaternion.identity) as GameObject ;
                go.SendMessage("Matching");
                go.SendMessage("Checking");

                // 이름 중복때문에 넣어줌.
                transform.name = "answered" + transform.name;

                // After the rename the slot's name no longer equals the letter. A second tile with
                // the same letter therefore cannot match here again; for example, slot "a" becomes
                // "answereda".
                newFab.transform.parent = transform;
                newFab.name = "aabb" + go.name;
                newFab.transform.localPosition = new Vector3(0, -0.8f, -1f);
                newFab.transform.localRotation = Quaternion.Euler (new Vector3(0,0,0));
                newFab.transform.localScale = abcContainer.abcSize;
                newFab.collider.enabled = false;
                // The copy keeps the tile's look with its collider off, so it cannot be dragged
                // again.
                Destroy(go);

            }
            else
            {
                go.SendMessage("Retry");
            }


            
        }
    }
}
