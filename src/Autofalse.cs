/*
 * Each frame starts a coroutine that waits set_time seconds and then deactivates this object.
 */
using System.Collections;
using UnityEngine;

public class Autofalse : MonoBehaviour
{
  public float set_time;

  private void Update() => this.StartCoroutine(this.Text_autoFals());

  private IEnumerator Text_autoFals()
  {
    yield return new WaitForSeconds(this.set_time);
    this.gameObject.SetActive(false);
  }
}
