/*
 * Plays random idle animations on a passenger, then drives sit and stand animations from trigger
 * colliders. Start launches a coroutine that fires one of five idle triggers every two seconds
 * while idleplay is true, and OnTriggerEnter uses triggerCount so that sitting happens once and
 * standing follows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PassengersScript : MonoBehaviour
{
    public int PathNo;
    private Animator Anim;

    private int randomClip;
    public bool idleplay;
    public int triggerCount;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
        idleplay = true;
        StartCoroutine(RandomClips());
        triggerCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator RandomClips()
    {

        // The loop condition is checked once per pass, and each branch tests idleplay again, so
        // clearing the flag during the wait stops that pass's trigger.
        while (idleplay)
        {
            yield return new WaitForSeconds(2f);


            // The integer overload excludes the maximum, so this yields 1 through 5, one value per
            // idle trigger.
            randomClip = Random.Range(1, 6);

            if (randomClip == 1 && idleplay)
            {
                Anim.SetTrigger("idle1");
            }
            else
            if (randomClip == 2 && idleplay)
            {
                Anim.SetTrigger("idle2");
            }
            else
            if (randomClip == 3 && idleplay)
            {
                Anim.SetTrigger("idle3");
            }
            else
            if (randomClip == 4 && idleplay)
            {
                Anim.SetTrigger("idle4");
            }
            else
            if (randomClip == 5 && idleplay)
            {
                Anim.SetTrigger("idle5");
            }

        }
    }

    private void OnTriggerEnter(Collider c)
    {
        // triggerCount goes from 0 to 1 here and nowhere further, so later "stopforSeat" contacts
        // are ignored and "stand" responds only after the seat trigger fired.
        if (c.gameObject.tag == "stopforSeat" && triggerCount==0)
        {
            triggerCount++;
            print(gameObject.name);
            gameObject.GetComponent<Animator>().SetTrigger("seat");
        }
        else
        if (c.gameObject.tag == "stop" && triggerCount == 1)
        {
            print("stand");
            gameObject.GetComponent<Animator>().SetTrigger("stand");
        }
    }
}
