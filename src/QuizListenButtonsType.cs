/*
 * Listen quiz buttons numbered 0 to 3: back, retry, exit and listen.
 */
using UnityEngine;

public enum QuizListenButtonsType { BACK = 0, RETRY = 1,EXIT=2,LISTEN=3}
