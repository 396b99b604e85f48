/*
 * Spins this object every physics step by x, y and z degrees.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
  public float x;
  public float y;
  public float z;

  private void Start()
  {
  }

  private void FixedUpdate() => this.transform.Rotate(this.x, this.y, this.z);
}
