/*
 * Shows one left-hand card dot and animates its chip after a match: POPUP slides the chip to a
 * fixed spot, SOUND plays the card's clip for 1.5 s, and POPDOWN slides it back home and disables
 * the wall collider again.
 */
using UnityEngine;
using System.Collections;

public class LeftDotManager : MonoBehaviour
{
    public LinePuzzleState state;
    public Renderer answerImage;
    public GameObject chip;
    public GameObject answerTitle;
    public GameObject soundBox;

    GameObject wall;

    AudioClip mySound;

    Vector3 myPos;
    Vector3 matchingPos;

	void Start () {

        state = LinePuzzleState.NORMAL;

        myPos = chip.transform.position;

        matchingPos = new Vector3(0.0f, -0.035f, -1.35f);

        wall = GameObject.Find("PopUpWall").gameObject;
	}

    void SetAnswer(AnswerInfomation info)
    {        
        answerImage.material.mainTexture = info.Image;

        answerTitle.renderer.material.mainTexture = info.ImageTitle;

        // The GameObject name becomes the card name, which LineManager compares to decide whether
        // two dots match.
        name = info.name;

        mySound = info.sound;

        soundBox.SendMessage("SetSound", mySound);

    }

    public void Matched()
    {
        wall.collider.enabled = true;

        state = LinePuzzleState.POPUP;

        answerTitle.SetActive(true);

        gameObject.collider.enabled = false;
    }

	
	public void Update () {

        if (state == LinePuzzleState.POPUP)
        {
            // Each frame covers deltaTime*15 of the remaining gap, which is 30% at 0.02 s per
            // frame; Unity's approximate Vector3 equality lets the check below succeed.
            chip.transform.position = Vector3.Lerp(chip.transform.position, matchingPos, Time.deltaTime * 15);

            if (chip.transform.position == matchingPos)
            {
                // PlaySound sets the state to SOUND immediately, so this branch starts the
                // coroutine only once.
                StartCoroutine(PlaySound());
            }   
        }

        if (state == LinePuzzleState.POPDOWN)
        {
            chip.transform.position = Vector3.Lerp(chip.transform.position, myPos, Time.deltaTime * 10);

            if (chip.transform.position == myPos)
            {
                state = LinePuzzleState.NORMAL;
                wall.collider.enabled = false;
            }
        }



	}

    IEnumerator PlaySound()
    {
        state = LinePuzzleState.SOUND;

        Camera.main.gameObject.SendMessage("PlaySound", mySound);

        yield return new WaitForSeconds(1.5f);

        state = LinePuzzleState.POPDOWN;
    }


}
