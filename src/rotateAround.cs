/*
 * Runs an intro orbit around the object tagged Player. For timechek seconds, the UI and music stay
 * off and cm is disabled while the object circles at 40 degrees per second. The coroutine then
 * restores the UI, cm and music and disables rt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rotateAround : MonoBehaviour {

    public GameObject Car;
    public RCC_Camera cm;
    public int timechek;
    public rotateAround rt;
    public GameObject Ui_Buttons;
    public GameObject music;
	void Start () {
        cm.enabled = false;
        rt.enabled = true;
        Ui_Buttons.SetActive(false);
        music.GetComponent<AudioSource>().Stop();

        StartCoroutine(ChangeCam());
    }
	
	// Update is called once per frame
	void Update () {
        // Looked up every frame, so the orbit follows whichever object currently carries the
        // Player tag.
        Car = GameObject.FindGameObjectWithTag("Player");


        transform.RotateAround(Car.transform.position, new Vector3(0, 0.5f, 0), 40 * Time.deltaTime);

    }

    IEnumerator ChangeCam()
    {
        yield return new WaitForSeconds(timechek);
        Ui_Buttons.SetActive(true);
        cm.enabled = true;
        rt.enabled = false;
        music.GetComponent<AudioSource>().Play();
      
    }
}
