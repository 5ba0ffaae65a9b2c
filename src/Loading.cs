/*
 * Spins the loading graphic clockwise at about 500 degrees per second.
 */
using UnityEngine;

public class Loading : Section
{
  public Transform graphic;

  private void Update()
  {
    this.graphic.Rotate(0.0f, 0.0f, -500f * Time.smoothDeltaTime);
  }
}
