/*
 * Counts a slider down from cookTime by one per second. When it reaches 0, it sets burgerdone on
 * the linked cookorserve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class cookbef : MonoBehaviour
{
    public Slider timeslider;
    public float cookTime;
    public cookorserve script;
    public bool stoptime;
    private void Start(){
        stoptime = false;
        timeslider.maxValue = cookTime;
        timeslider.value = cookTime;
    }
    public void startTimer(){
        stoptime = false;
        timeslider.value = cookTime;
        StartCoroutine(SubTime());
    }
    /// <summary>
    /// The first step happens at once, so a cookTime of 5 reaches 0 about 4 seconds after
    /// startTimer.
    /// </summary>
    public IEnumerator SubTime(){
        if(!stoptime){
            timeslider.value += -1;
            if(timeslider.value <= 0){
                stoptime = true;
                script.burgerdone = true;
            }
            yield return new WaitForSeconds(1);
            StartCoroutine(SubTime());
        }

    }
}
