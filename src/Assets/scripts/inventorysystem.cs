/*
 * Holds one item number per hand, with 0 meaning empty, and shows it through each hand Animator's
 * "item" int.
 */
using UnityEngine;

public class inventorysystem : MonoBehaviour
{
    public int lefthanditem;
    public int righthanditem;
    public Animator righthand;
    public Animator lefthand;
    /// <summary>
    /// An item is accepted only into an empty hand, and 9 always empties it. For example, a hand
    /// holding 4 given 9 ends at 0.
    /// </summary>
    public void changerighthand(int item){
        if(righthanditem == 0){
            righthanditem = item;
        }
        if(item == 9){
        
            righthanditem = 0;

        }
        righthand.SetInteger("item",righthanditem);
    }
    public void changelefthand(int item){
        if(lefthanditem == 0){

        lefthanditem = item;
        }
        if(item == 9){
        
            lefthanditem = 0;

        }
        
        
         lefthand.SetInteger("item",lefthanditem);
    }
}
