/*
 * Passes itemkey to whichever hand's key is held inside the player's trigger. The inventory fills
 * only an empty hand.
 */
using UnityEngine;

public class enableOnInteract : MonoBehaviour
{
    public int itemkey = 0;
    public inventorysystem inv;
    private void  OnTriggerStay2D(Collider2D other) {
    if(other.gameObject.name == "Player"){
        if(Input.GetKey("q")){
            inv.changelefthand(itemkey);
        }
        if(Input.GetKey("e")){
            inv.changerighthand(itemkey);
        }
    }
    }
    
}
