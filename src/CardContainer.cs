/*
 * Maps integer keys to category names and relays a card choice. A chosen category goes to the
 * object named "Setting" through SendCardCategory. Child items have their colliders disabled while
 * a choice is pending and re-enabled when the popup closes. RandomSelectCategory reads cardDic, so
 * Start must have filled it first.
 */
using System.Collections.Generic;
using UnityEngine;

// 카드 컨테이너
public class CardContainer : MonoBehaviour
{
    // card를 담고있는 Dictionary
    public Dictionary<int, string> cardDic;

    void Start()
    {

        // Add throws on a duplicate key, so each key from 0 to 9 appears exactly once. Insertion
        // order does not matter because lookups go by key.
        cardDic = new Dictionary<int, string>();

        cardDic.Add(0, CardCategory.ANIMAL.ToString());
        cardDic.Add(1, CardCategory.BIRD.ToString());
        cardDic.Add(2, CardCategory.FURNITURE.ToString());
        cardDic.Add(3, CardCategory.INSTRUMENTS.ToString());
        cardDic.Add(9, CardCategory.BODY.ToString());

        cardDic.Add(5, CardCategory.COLOR.ToString());
        cardDic.Add(6, CardCategory.NUMBER.ToString());
        cardDic.Add(7, CardCategory.TRAN.ToString());

        cardDic.Add(4, CardCategory.FRUIT.ToString());
        cardDic.Add(8, CardCategory.DINOSAUR.ToString());
    }

    // 선택한 카드 전달, popup close 때 destroy 시킴
    void SelectedCard(CardCategory category)
    {

        GameObject.Find("Setting").SendMessage("SendCardCategory", category);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.SendMessage("ColliderOFF", SendMessageOptions.DontRequireReceiver);
        }
    }

    //popup 닫기
    void PopupClose()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.SendMessage("ColliderOn", SendMessageOptions.DontRequireReceiver);
        }
    }

    void RandomSelectCategory()
    {
        // 0 고정 animal.
        // card 선택 그림들 Instantiate
        GameObject card = Instantiate(Resources.Load("Prefebs/card/" + cardDic[0]), Vector3.zero, Quaternion.identity) as GameObject;
        // The path always uses key 0, the ANIMAL entry. The clone is renamed so other scripts can
        // locate it with GameObject.Find("SelectedCard").
        card.name = "SelectedCard";
    }
}
