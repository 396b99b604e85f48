/*
 * Schedules timed actions on listed objects when the component wakes: each entry's action, after
 * its delay in seconds, activates, deactivates or destroys the target, or reloads a scene.
 * Activate, Deactivate and ReloadLevel run as coroutines on this component, while Destroy hands
 * the delay to Object.Destroy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
  public class TimedObjectActivator : MonoBehaviour
  {
    public TimedObjectActivator.Entries entries = new TimedObjectActivator.Entries();

    private void Awake()
    {
      // All entries start together in Awake, so each delay counts from the same moment, not from
      // the previous entry.
      foreach (TimedObjectActivator.Entry entry in this.entries.entries)
      {
        switch (entry.action)
        {
          case TimedObjectActivator.Action.Activate:
            this.StartCoroutine(this.Activate(entry));
            continue;
          case TimedObjectActivator.Action.Deactivate:
            this.StartCoroutine(this.Deactivate(entry));
            continue;
          case TimedObjectActivator.Action.Destroy:
            UnityEngine.Object.Destroy(entry.target, entry.delay);
            continue;
          case TimedObjectActivator.Action.ReloadLevel:
            this.StartCoroutine(this.ReloadLevel(entry));
            continue;
          // Call, and any other value, is ignored here.
          default:
            continue;
        }
      }
    }

    private IEnumerator Activate(TimedObjectActivator.Entry entry)
    {
      yield return new WaitForSeconds(entry.delay);
      entry.target.SetActive(true);
    }

    private IEnumerator Deactivate(TimedObjectActivator.Entry entry)
    {
      yield return new WaitForSeconds(entry.delay);
      entry.target.SetActive(false);
    }

    private IEnumerator ReloadLevel(TimedObjectActivator.Entry entry)
    {
      yield return new WaitForSeconds(entry.delay);
      // Loads the first scene in the loaded list, by its name.
      SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }

    [Serializable]
    public class Entry
    {
      public GameObject target;
      public TimedObjectActivator.Action action;
      public float delay;
    }

    [Serializable]
    public class Entries
    {
      public TimedObjectActivator.Entry[] entries;
    }

    public enum Action
    {
      Activate,
      Deactivate,
      Destroy,
      ReloadLevel,
      Call,
    }
  }
}
