/*
 * Makes a letter tile that can be dragged with NGUI. Pressing it lifts it, dragging moves it under
 * DragDropRoot within the camera bounds, and releasing drops it into a DragDropContainer under the
 * pointer or back to its previous parent. Retry, Matching and Checking pass results to the parent
 * container. The skip button's collider stays off while a tile is held.
 */
using UnityEngine;

public class ABCAnswer : MonoBehaviour
{

    public UISprite mySprite;
    private Transform mTrans;
    /// <summary>
    /// Reset on every press and set by the first drag event, so the first OnDrag after a press
    /// reparents the tile and later drag events only move it.
    /// </summary>
    private bool mIsDragging = false;
    private Transform mParent;
    public Vector3 myVector3;
    void Awake()
    {
        mTrans = transform;
    }
    void AnswerChangImage(ABCStruct s)
    {
        // Captured after ABCContainer has already set localPosition, so for the first six letters
        // this is their random slot, which Retry restores.
        myVector3 = this.transform.localPosition;
        mySprite = GetComponent<UISprite>();
        mySprite.atlas = s.atlas;
        mySprite.spriteName = s.name;
    }

    void Retry()
    {
        try
        {
            this.transform.parent.SendMessage("Retry");
            this.transform.localPosition = myVector3;
        }
        catch (System.NullReferenceException)
        {
            // With no parent the call above throws, so the tile reattaches to the object named
            // ABCContainer and repeats the same steps.
            this.transform.parent = GameObject.Find("ABCContainer").transform;
            this.transform.parent.SendMessage("Retry");
            transform.localPosition = myVector3;
			print(" transform parent : " + transform.parent.name);
			print ("abcAnswer retry null");
        }
    }

    void Matching()
    {
        try
        {
			print(" aaa : " + this.transform.parent);
			this.transform.parent.SendMessage("Matching");
        }
        catch (System.NullReferenceException)
        {
            this.transform.parent = GameObject.Find("ABCContainer").transform;
            this.transform.parent.SendMessage("Matching");
			print ("abcAnswer matching null");
        }
    }

    void Checking()
    {
        try
        {
			print(" aaa : " + this.transform.parent);
            // True only when this tile is the parent's last child; it is destroyed, the skip
            // button is disabled and the stage ends.
            if (transform.parent.childCount - 1 == 0)
            {
                for (int i = 0; i < transform.parent.childCount; i++)
                {
                    Destroy(transform.parent.GetChild(i).gameObject);
                }
                GameObject.Find("BtnSkip").SendMessage("ColliderCheck", false);
                this.transform.parent.SendMessage("EndStage");
            }

        }
        catch (System.NullReferenceException)
        {
			print ("abcAnswer checking null");
            this.transform.parent = GameObject.Find("ABCContainer").transform;
            if (transform.parent.childCount - 1 == 0)
            {
                for (int i = 0; i < transform.parent.childCount; i++)
                {
                    Destroy(transform.parent.GetChild(i).gameObject);
                }
                GameObject.Find("BtnSkip").SendMessage("ColliderCheck", false);
                GameObject.Find("ABCContainer").SendMessage("EndStage");
            }
        }
    }

    void Drop()
    {
        GameObject.Find("BtnSkip").SendMessage("ColliderCheck", true);
        // Figure out which button the drop event was sent to
        // The game doesn't tell us all that info, so let's do it ourselves
        Collider col = UICamera.lastHit.collider;
        // OnPress turns the tile's own collider off while it is pressed, so the last hit is
        // whatever lies beneath it.
        DragDropContainer container = (col != null) ? col.gameObject.GetComponent<DragDropContainer>() : null;

        if (container != null)
        {
            mTrans.parent = container.transform;
            Vector3 pos = mTrans.localPosition;
            pos.z = -1f;
            mTrans.localPosition = pos;
        }
        else
        {

            mTrans.parent = mParent;
        }
    }

    // Drag event gets sent to the item that's being dragged.
    void OnDrag(Vector2 delta)
    {
        // NGUI numbers touches from 0 and the left mouse as -1, so right and middle mouse drags
        // are ignored.
        if (UICamera.currentTouchID > -2)
        {
            if (!mIsDragging)
            {
                mIsDragging = true;
                mParent = mTrans.parent;
                mTrans.parent = DragDropRoot.root;
                Vector3 pos = mTrans.localPosition;
                pos.z = -1f;
                mTrans.localPosition = pos;
            }
            else mTrans.localPosition += (Vector3)delta * (Camera.main.orthographicSize * 1.2f);

            Vector3 inPos = mTrans.position;
            // x is clamped to ±(size + 0.3) and y to ±(size − 0.3); size 1 gives x in [-1.3, 1.3]
            // and y in [-0.7, 0.7].
            float y = Camera.main.orthographicSize - 0.3f;
            float x = Camera.main.orthographicSize + 0.3f;
            inPos.x = Mathf.Clamp(inPos.x, -x, x);
            inPos.y = Mathf.Clamp(inPos.y, -y, y);
            mTrans.position = inPos;
        }
    }
    void OnPress(bool isPressed)
    {
        // Press and release both disable the skip button, and Drop then turns it back on after a
        // release.
        GameObject.Find("BtnSkip").SendMessage("ColliderCheck", false);
        mIsDragging = false;
        Collider col = collider;
        if (col != null) col.enabled = !isPressed;
        if (isPressed) mParent = mTrans.parent;
        if (!isPressed)
        {
            Drop();
        }
    }
}
