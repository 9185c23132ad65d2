/*
 * Keeps the chosen card category alive across scene loads, so later scenes can read it after
 * SendCardCategory stores it.
 */
using UnityEngine;
public class SelectedCard : MonoBehaviour
{

    public CardCategory category;
    public string categoryString;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // 선택한 카드 Type
    void SendCardCategory(CardCategory c)
    {
        category = c;
    }
}
