/*
 * Deactivates the sprite's grandparent once the sprite drops out of view below the main camera;
 * sprites whose name contains monT first send SklonjenMonster to the great-grandparent.
 */
using System;
using UnityEngine;

public class ObicnaSprite : MonoBehaviour
{
  private void OnBecameInvisible()
  {
    try
    {
      if (Camera.main.gameObject != null && Camera.main.transform.position.y > transform.position.y)
      {
        if (transform.name.Contains("monT"))
        {
          transform.parent.parent.parent.SendMessage("SklonjenMonster");
        }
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
}
