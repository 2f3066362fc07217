/*
 * Cooking station worked per hand. Item 6 is served for 1000 points, an empty hand collects item 5
 * once cooking has finished, and item 3 is taken to start the cookbef timer.
 */
using UnityEngine;


public class cookorserve : MonoBehaviour
{

    public bool burgerdone;
    public inventorysystem inv;
    public cookbef timer;
    public scorecounter counter;
    private void  OnTriggerStay2D(Collider2D other) {
     if(other.gameObject.name == "Player"){   
        if(Input.GetKey(KeyCode.Q)){
            if(inv.lefthanditem == 6){
                inv.changelefthand(9);
                counter.addtoscore(1000);
            }
            else{
            // Only an empty hand can collect, and burgerdone is cleared so each cook yields one
            // item.
            if(burgerdone&&inv.lefthanditem == 0){
                inv.changelefthand(5);
                burgerdone = false;
            }
            else{
            // Item 3 is consumed before the timer restarts its countdown from cookTime.
            if(inv.lefthanditem == 3){
                inv.changelefthand(9);
                timer.startTimer();
            }
            }
            }
        }
        if(Input.GetKey(KeyCode.E)){
            if(inv.righthanditem == 6){
                inv.changerighthand(9);
                counter.addtoscore(1000);
            }
            else{
            if(burgerdone&&inv.righthanditem == 0){
                inv.changerighthand(5);
                    burgerdone = false;
            }
            else{
            if(inv.righthanditem == 3){
                inv.changerighthand(9);
                timer.startTimer();
            }
        }
        }
        }
    
    }
}
}
