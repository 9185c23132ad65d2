/*
 * Runs a spelling puzzle round. It asks CardContainer to create the card set named "SelectedCard"
 * and copies its images, sounds and titles. It then draws a random image whose name has 1 to 12
 * characters and sends each letter with its index to the ABC and temp containers. The answer
 * object then receives the matching image and title. EndStage and SkipStage clear the temp slots,
 * re-enable the skip button and build a new round.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class PuzzleQuizContainer : MonoBehaviour
{

    AnswerInfo answerInfo;

    public GameObject tempObj;
    public CardContainer cardContainer;
    public ABCContainer abcContainer;
    public TempContainer tempContainer;

    public GameObject AnswerObj;

    public List<Texture2D> selectedCategory;
    public List<Texture2D> selectedTitle;
    public List<AudioClip> selectedAudio;

    public Vector3 defaultV3;

    public string textureName;

    // main camera Aspect Ratio check
    public static float cameraAspect;

    // Use this for initialization
    void Start()
    {
        cameraAspect = Camera.main.aspect;

        CreateQuiz();
    }

    // quiz 생성
    void CreateQuiz()
    {
        // SendMessage runs synchronously, so the card set exists when Find runs on the next line.
        cardContainer.SendMessage("RandomSelectCategory");

        tempObj = GameObject.Find("SelectedCard");

        selectedCategory = new List<Texture2D>();
        selectedCategory.AddRange(tempObj.GetComponent<HCardList>().image);

        selectedAudio = new List<AudioClip>();
        selectedAudio.AddRange(tempObj.GetComponent<HCardList>().sound);

        selectedTitle = new List<Texture2D>();
        selectedTitle.AddRange(tempObj.GetComponent<HCardList>().title);
        
        bool check = true;
        int index = 0;
        // Draws again whenever the name length is out of range. A name like "cat" (3 characters)
        // passes, while a 13-character name is redrawn.
        while (check)
        {

            index = UnityEngine.Random.Range(0, selectedCategory.Count);
            textureName = selectedCategory[index].name;

            // 글자길이 체크
            if (textureName.Length > 0 && textureName.Length < 13)
            {
                check = false;
                print("aaa : " + textureName);
                // textureName split abcContainer 에 넘겨주기
                for (int i = 0; i < textureName.Length; i++)
                {
                    // Each character becomes its own one-letter string, so "cat" sends "c" with 0,
                    // "a" with 1 and "t" with 2.
                    answerInfo.abc = textureName.Substring(i, 1);
                    answerInfo.i = i;

                    abcContainer.SendMessage("AddAbcPrefeb", answerInfo);
                    tempContainer.SendMessage("AddTempPrefeb", answerInfo);

                }

            }
        }

        // index is the draw that passed the length check, so the image and the title stay paired.
        AnswerObj.SendMessage("ChangeImage", selectedCategory[index]);
        AnswerObj.SendMessage("ChangeTitle", selectedTitle[index]);
    }

    void EndStage()
    {
        tempContainer.SendMessage("EndStage");
        // DestroyImmediate removes the old card set at once. The Find in CreateQuiz then locates
        // the new clone rather than the previous one.
        DestroyImmediate(GameObject.Find("SelectedCard"));
        GameObject.Find("BtnSkip").SendMessage("ColliderCheck", true);
        CreateQuiz();
    }

    void SkipStage()
    {
        abcContainer.SendMessage("SkipStage");
        tempContainer.SendMessage("EndStage");
        GameObject.Find("BtnSkip").SendMessage("ColliderCheck", true);
        CreateQuiz();
    }

    void AnswerSound()
    {
        transform.GetChild(0).SendMessage("ClickPuzzleAnswer");
    }

    void AnswrPositionCenter()
    {
        transform.GetChild(0).SendMessage("ChangePosition");
    }
}
