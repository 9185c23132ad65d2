/*
 * Read quiz buttons: back is 0, exit is 1 and retry is 2.
 */
using UnityEngine;

public enum QuizReadButtonsType { BACK=0,EXIT = 1 , RETRY =2}
