/*
 * Tracks buns and beef placed on this table and turns them into one finished item for the player's
 * hand. Each flag is mirrored into the Animator bools "hasBuns" and "hasBeef". Q works on the left
 * hand and E on the right, each with the same three-way choice.
 */
using UnityEngine;

public class burgertable1 : MonoBehaviour
{

    public Animator burgertable;
    private bool buns;
    private bool beef;
    public inventorysystem inv;
    private void  OnTriggerStay2D(Collider2D other) {
    if(other.gameObject.name == "Player"){
        if(Input.GetKey("q")){
            // Collecting comes first. With both parts on the table and this hand empty (0), the
            // table is cleared and the hand gets item 6.
            if(buns&&beef&&inv.lefthanditem == 0){
                burgertable.SetBool("hasBuns",false);
                burgertable.SetBool("hasBeef",false);
                buns = false;
                beef = false;
                inv.changelefthand(6);
            }
            else{
            // Otherwise item 4 places buns and item 5 places beef. Passing 9 then empties the
            // hand, so the ingredient is used up.
            if(inv.lefthanditem == 4){
                burgertable.SetBool("hasBuns", true);
                buns = true;
                inv.changelefthand(9);
            }
            else{
            if(inv.lefthanditem == 5){
                burgertable.SetBool("hasBeef", true);
                beef = true;
                inv.changelefthand(9);
            }
            }
            }
        }
        if(Input.GetKey("e")){
            if(buns&&beef&&inv.righthanditem == 0){
                burgertable.SetBool("hasBuns",false);
                burgertable.SetBool("hasBeef",false);
                buns = false;
                beef = false;
                inv.changerighthand(6);
            }
            else{
            if(inv.righthanditem == 4){
                burgertable.SetBool("hasBuns", true);
                buns = true;
                inv.changerighthand(9);
            }
            else{
            if(inv.righthanditem == 5){
                burgertable.SetBool("hasBeef", true);
                beef = true;
                inv.changerighthand(9);
                }
            }
        }
    }
    }
    }
}
