/*
 * Single game buttons, implicitly numbered 0 to 5 from BACK to CONFIRM.
 */
using UnityEngine;

public enum SingleGameButtonType { BACK,YES , NO ,REPLAY,EXIT, CONFIRM}
