/*
 * Deals four cards to the puzzle. It reads the card category from the Setting object, copies that
 * category's images, titles and sounds from a prefab, and picks four distinct cards. Each card
 * goes to one left dot and to a shuffled right dot. ReStart deals again and re-enables the dot
 * colliders that Matched turned off.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleLineManager : MonoBehaviour
{
    public AnswerInfomation answerInfo;
    public CardCategoryTitle cardCategory;

    public LeftDotManager[] leftDots;
    public RightDotManager[] rightDots;

    List<Texture2D> cardImage;
    List<Texture2D> cardTitle;
    List<AudioClip> cardSound;

    int[] numbers;

    void Start()
    {
        // Maps left dot t to right dot numbers[t]; RandomNumber shuffles it before dealing.
        numbers = new int[] {3, 2, 1, 0};
        
        GameStart();
    }

    void GameStart()
    {
        cardCategory = GameObject.Find("Setting").GetComponent<SettingTogetherGame>().gameStruct.cardCategory;

        GameObject tempCard = Instantiate(Resources.Load("Prefebs/card/" + cardCategory), Vector3.zero, Quaternion.identity) as GameObject;

        cardImage = new List<Texture2D>();
        cardTitle = new List<Texture2D>();
        cardSound = new List<AudioClip>();

        cardImage.AddRange(tempCard.GetComponent<HCardList>().image);
        cardTitle.AddRange(tempCard.GetComponent<HCardList>().title);
        cardSound.AddRange(tempCard.GetComponent<HCardList>().sound);


        Destroy(tempCard);

        RandomNumber();

        List<int> numberList = new List<int>();
        
        // Cards are drawn from indices 0 to 11, so each category list needs at least twelve
        // entries; removing each pick keeps the four distinct.
        for (int i = 0; i < 12 ; i++)
        {
            numberList.Add(i);
        }

        System.Random rand = new System.Random();

        for (int t = 0; t < 4; t++)
        {
            int j = numberList[rand.Next(numberList.Count)];

            answerInfo.Image = cardImage[j];
                   
            answerInfo.name = cardImage[j].name;

            answerInfo.ImageTitle = cardTitle[j];

            answerInfo.sound = cardSound[j];
                        
            // SendMessage runs SetAnswer immediately, so the single answerInfo can be reused,
            // because each receiver reads its fields before the next card is assigned.
            leftDots[t].SendMessage("SetAnswer", answerInfo);
            rightDots[numbers[t]].SendMessage("SetAnswer", answerInfo);

            numberList.Remove(j);
        }
    }




    void RandomNumber()
    {
        for (int i = 0; i < 10; i++)
        {
            // Up to ten random swaps of two positions; Random.Range excludes its upper bound, so
            // indices run 0 to 3, and a draw of equal indices is skipped.
            int firstNumber = Random.Range(0, numbers.Length);
            int secondNumber = Random.Range(0, numbers.Length);

            if (firstNumber != secondNumber)
            {
                print("random");

                int temp = numbers[firstNumber];
                numbers[firstNumber] = numbers[secondNumber];
                numbers[secondNumber] = temp;   
            }    
        }
    }

    public void ReStart()
    {
        GameStart();

        for (int i = 0; i < 4; i++)
        {
            leftDots[i].collider.enabled = true;
            rightDots[i].collider.enabled = true;
        }
    }
}
