/*
 * Runs a listening quiz of ten questions. Start instantiates the card set for the category stored
 * on "Setting" and copies its images, sounds and titles into working lists. Each question places
 * one answer card and two distractors on three positions and plays the answer's sound. A card
 * reports its pick through MatchingAnswer, which marks right or wrong, waits a second and records
 * progress. It then restores the positions and the distractor pool, destroys the cards, and either
 * builds the next question or shows the final score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 듣기 문제 관리자
public class QuizListenManager : MonoBehaviour
{
    public GameObject tempObject;

    // 카드 종류
    public CardCategory category;

    public Renderer answerRender;   // title
    public QuizFinalScore finalScore;
    public GameObject cardPrefeb;
    public GameObject answerMarkPrefeb;
    public GameObject wrongAnswerMarkPrefeb;

    // choose card kind
    public static List<Texture2D> seletedCategory;
    // created stage value copy
    public List<Texture2D> answerCategory;

    // after choose answer card
    // copy reset after game end
    public List<Texture2D> notAnswerCategory;
    public List<Texture2D> selectedTitle;
    public static List<AudioClip> selectedAudio;

    // default question position
    public List<Vector3> defaultV3;
    public List<Vector3> copyDefaultV3;

    public QuizStruct quizStruct;

    // private
    private int score;
    private int stage;
    private int answerNum;


    void Start()
    {
        stage = 0;
        score = 100;


        GameObject setting = GameObject.Find("Setting");

        // "Setting" persists across scene loads, so its category chooses the prefab path. The
        // clone is renamed so other scripts can Find "SelectedCard".
        tempObject = (Instantiate(Resources.Load("Prefebs/card/" + setting.GetComponent<SelectedCard>().category.ToString()), Vector3.zero, Quaternion.identity)) as GameObject;
        tempObject.name = "SelectedCard";


        // 오디오 리스트 저장
        selectedAudio = new List<AudioClip>();
        selectedAudio.AddRange(tempObject.GetComponent<HCardList>().sound);

        // 카테고리의 이미지 텍스쳐 리스트로 다시 담기
        seletedCategory = new List<Texture2D>();
        seletedCategory.AddRange(tempObject.GetComponent<HCardList>().image);

        // title
        selectedTitle = new List<Texture2D>();
        selectedTitle.AddRange(tempObject.GetComponent<HCardList>().title);



        // Both lists start from the full image list. answerCategory loses each used answer, so no
        // answer repeats. notAnswerCategory is refilled after every question.
        notAnswerCategory.AddRange(seletedCategory);
        answerCategory.AddRange(seletedCategory);

        finalScore = GameObject.Find("FinalScore").GetComponent<QuizFinalScore>();

        answerRender.gameObject.SetActive(false);
        
        // defaultV3 loses one entry per placed card and is restored from this copy after each
        // question.
        copyDefaultV3.AddRange(defaultV3);
        CreateQuiz();
    }

    // answer 제작
    void CreateAnswer()
    {
        // answerValue indexes answerCategory, selectedTitle and selectedAudio together. Each
        // question removes the same index from all three (the audio in MatchingAnswer), which
        // keeps them aligned.
        int answerValue = Random.Range(0, answerCategory.Count);
        // Integer Random.Range excludes the upper bound, so the answer takes position 0, 1 or 2,
        // and defaultV3 must hold at least three entries.
        int answerArray = Random.Range(0, 3);

        // instantiate
        GameObject newFab = Instantiate(cardPrefeb, defaultV3[answerArray], Quaternion.identity) as GameObject;

        // name 을 이미지 이름으로
        newFab.name = answerCategory[answerValue].name;

        newFab.transform.parent = transform;
        newFab.transform.localScale = Vector3.one;
        newFab.transform.localPosition = defaultV3[answerArray];

        newFab.SendMessage("ChangImage", answerCategory[answerValue]);

        answerNum = answerValue;
        quizStruct.clip = selectedAudio[answerValue];
        quizStruct.type = "QuizListenManager";
        SendMessageUpwards("CardSound", quizStruct);

        print(" answer : " + newFab.name);

        // The title renderer's name holds the answer name that MatchingAnswer compares picks
        // against.
        answerRender.transform.name = newFab.name;
        answerRender.material.mainTexture = selectedTitle[answerValue];

        // Removing the answer texture from the pool keeps both distractors different from the
        // answer.
        int answerIndex = notAnswerCategory.IndexOf(answerCategory[answerValue]);
        notAnswerCategory.RemoveAt(answerIndex);
        answerCategory.RemoveAt(answerValue);
        selectedTitle.RemoveAt(answerValue);
        defaultV3.RemoveAt(answerArray);
    }

    // quiz 제작
    void CreateQuiz()
    {
        
        answerRender.gameObject.SetActive(false);
        answerRender.transform.name = string.Empty;

        // answer 만들기
        CreateAnswer();

        // 출제 card
        for (int i = 0; i < 2; i++)
        {
            // Two positions remain here. The first distractor draws from two, and the second takes
            // the last one. Each used texture is removed, so the two distractors also differ.
            int value = Random.Range(0, notAnswerCategory.Count);
            int array = Random.Range(0, defaultV3.Count);

            // instantiate
            GameObject newFab = Instantiate(cardPrefeb, defaultV3[array], Quaternion.identity) as GameObject;

            // name 을 이미지 이름으로
            newFab.name = notAnswerCategory[value].name;

            newFab.transform.parent = transform;
            newFab.transform.localScale = Vector3.one;
            newFab.transform.localPosition = defaultV3[array];

            newFab.SendMessage("ChangImage", notAnswerCategory[value]);

            notAnswerCategory.RemoveAt(value);
            defaultV3.RemoveAt(array);
        }
    }

    // title image setting
    IEnumerator MatchingAnswer(string selectedImage)
    {
        Transform[] trans = transform.GetComponentsInChildren<Transform>();
        answerRender.gameObject.SetActive(true);

        if (answerRender.transform.name.CompareTo(selectedImage) == 0)
        {
            SendMessageUpwards("MatchingSound", "answer");

            // 맞은거 해당 이미지에 체크 표시
            foreach (Transform tr in trans)
            {

                if (tr.name != transform.name && tr.name == selectedImage)
                {
                    tr.SendMessage("MatchingMark", answerMarkPrefeb);
                }

                if (tr.name != transform.name && tr.name != selectedImage)
                {
                    tr.SendMessage("CardRotation", SendMessageOptions.DontRequireReceiver);
                }
            }
            // The wait keeps the marks visible before the cards are destroyed below.
            yield return new WaitForSeconds(1f);
            GameObject.Find("Progress").SendMessage("ProgressMark", "answer");
        }
        else
        {
            // Ten questions at 10 points each keep the final score between 0 and 100.
            score -= 10;

            SendMessageUpwards("MatchingSound", "wrongAnswer");

            // 오답 X 표시
            foreach(Transform tr in trans)
            {
                if (tr.name != transform.name && tr.name == selectedImage)
                {
                    tr.SendMessage("MatchingMark", wrongAnswerMarkPrefeb);
                }

                // 정답 표시
                if (tr.name != transform.name && tr.name == answerRender.transform.name)
                {
                    tr.SendMessage("MatchingMark", answerMarkPrefeb);
                }
                
            }

            yield return new WaitForSeconds(1f);
            
            GameObject.Find("Progress").SendMessage("ProgressMark", "wrong");
        }

        // 정답에 대한 오디오 삭제
        selectedAudio.RemoveAt(answerNum);
        // Restores all three positions and the full distractor pool, previous answers included,
        // for the next question.
        defaultV3.Clear();
        defaultV3.AddRange(copyDefaultV3);

        notAnswerCategory.Clear();
        notAnswerCategory.AddRange(seletedCategory);

        // after clean

        Transform[] trans2 = GetComponentsInChildren<Transform>();
        // Removes every descendant except this object, clearing the three cards and their marks.
        foreach (Transform tr in trans2)
        {
            if (tr.name != transform.name)
            {
                Destroy(tr.gameObject);
            }
        }

        

        // Start builds question one with stage 0. Each pass here with stage 0 to 8 builds one
        // more, so the game ends after the tenth answer.
        if (stage < 9)
        {
            CreateQuiz();
            stage ++;
        }
        else
        {
            answerRender.transform.name = string.Empty;
            answerRender.transform.parent.gameObject.SetActive(false);
            GameObject.Find("Progress").SetActive(false);
            GameObject.Find("btnListen").SetActive(false);
            finalScore.SendMessage("ShowFinalScore", score);
            print("end Game else");
            SendMessageUpwards("MatchingSound", "endGame");
            print("final score : " + score);
        }
       
    }
}
