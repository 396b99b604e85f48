/*
 * Destroys its own object m_TimeOut seconds after waking, first detaching children when
 * m_DetachChildren is set so they are not destroyed with it.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
  public class TimedObjectDestructor : MonoBehaviour
  {
    [SerializeField]
    private bool m_DetachChildren;
    [SerializeField]
    private float m_TimeOut = 1f;

    private void Awake() => this.Invoke(nameof (DestroyNow), this.m_TimeOut);

    private void DestroyNow()
    {
      if (this.m_DetachChildren)
        this.transform.DetachChildren();
      UnityEngine.Object.DestroyObject(this.gameObject);
    }
  }
}
