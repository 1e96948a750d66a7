/*
 * Fades a platform out a random 1 to 4 seconds after its sprite comes into view, but only if
 * PotvrdiGashenje armed it first; leaving view below the camera deactivates the grandparent
 * instead.
 */
using System;
using UnityEngine;

public class NestajanjeSprite : MonoBehaviour
{
  private bool UgasiSe;

  public void PotvrdiGashenje()
  {
    UgasiSe = true;
  }

  private void OnBecameVisible()
  {
    Invoke("Nestani", UnityEngine.Random.Range(1f, 4f));
  }

  private void OnBecameInvisible()
  {
    try
    {
      if (Camera.main.gameObject != null && Camera.main.transform.position.y > transform.position.y)
      {
        // Clearing the flag means a later Nestani call does nothing unless PotvrdiGashenje arms it
        // again.
        UgasiSe = false;
        if (transform.parent.parent.gameObject != null)
        {
          transform.parent.parent.gameObject.SetActive(false);
        }
      }
    }
    catch (MissingReferenceException ex)
    {
      Debug.Log(ex);
    }
  }

  private void Nestani()
  {
    if (UgasiSe)
    {
      UgasiSe = false;
      transform.parent.parent.GetComponent<Animator>().SetTrigger("UgasiSe");
    }
  }
}
