using UnityEngine;

// card와 sprite에 collider 키고 끄기
public class ColliderOnOff : MonoBehaviour
{
    /// <summary>
    /// Turns the box collider of a card or sprite on and off when told by message.
    /// </summary>
    public BoxCollider collider;

    // Use this for initialization
    void Start()
    {
        collider = GetComponent<BoxCollider>();
    }

    void ColliderOn()
    {
        collider.enabled = true;
    }

    void ColliderOFF()
    {
        collider.enabled = false;
    }

}
