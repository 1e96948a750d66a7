/*
 * Tells the parent about a landing on this platform, passing its assigned index.
 */
using UnityEngine;

public class PojavljivanjePlatforma : MonoBehaviour
{
  private int index;

  public void SkocioNaMene()
  {
    transform.parent.SendMessage("SkocioNa", index);
  }

  public void PostaviIndex(int ind)
  {
    index = ind;
  }
}
