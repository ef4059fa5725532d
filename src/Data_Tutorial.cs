/*
 * Declares an empty Unity component with no fields or behaviour.
 */
using UnityEngine;

public class Data_Tutorial : MonoBehaviour {
  public Data_Tutorial() {}
}
