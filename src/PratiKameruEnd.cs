/*
 * While alive, keeps this object no lower than Kamera minus 6, zeroing x and z.
 */
using UnityEngine;

public class PratiKameruEnd : MonoBehaviour
{
  public Transform Kamera;

  private void Update()
  {
    if (Kamera.position.y - 6f > transform.position.y && !Pudla.Mrtav)
    {
      transform.position = new Vector3(0f, Kamera.position.y - 6f, 0f);
    }
  }
}
