/*
 * A clickable category item. A click shows the selected look, disables this item's own collider
 * and reports the category to the parent. The parent's ColliderOn and ColliderOFF messages later
 * restore or lock the item.
 */
using UnityEngine;

// sub page image button
public class CardListItem : MonoBehaviour
{
    public CardCategory cardCategory;

    public BoxCollider collider;
    public GameObject nomal;
    public GameObject selected;

    // Use this for initialization
    void Start()
    {
        collider = GetComponent<BoxCollider>();
    }

    void OnClick()
    {
        collider.enabled = false;
        nomal.SetActive(false);
        selected.SetActive(true);
        // This message has no DontRequireReceiver option, so the parent must handle SelectedCard.
        // ChangeScene is optional.
        transform.parent.SendMessage("SelectedCard", cardCategory);
        transform.parent.SendMessage("ChangeScene", SendMessageOptions.DontRequireReceiver);
    }

    void ColliderOn()
    {
        nomal.SetActive(true);
        selected.SetActive(false);
        collider.enabled = true;
    }

    void ColliderOFF()
    {
        collider.enabled = false;
    }
}
