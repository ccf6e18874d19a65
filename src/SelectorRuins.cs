/*
 * Holds a player number and a selector position; Start does nothing.
 */
using UnityEngine;

public class SelectorRuins : MonoBehaviour {
  private int numPlayer;
  private int posSelector;

  void Start () {

  }
}
