/*
 * Keeps a component's HP, which drops by one every second and is restored by a player in the
 * trigger holding the matching itemkey. Breakdowns are counted in the PlayerPrefs key "deadnum",
 * which Start resets to 0. Once that count reaches 4, the scene numbered scene is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class componentHealth : MonoBehaviour
{
    public int itemkey;
    public int HP;
    public int HPMax = 30;
    public AudioSource broke;
    public AudioSource fix;
    public AudioSource beep;
    public Animator self;
    public inventorysystem inv;
    public int scene;
    // Start is called before the first frame update
    void  Start()
    {
        PlayerPrefs.SetInt("deadnum", 0);
        HP = HPMax;
        StartCoroutine(Damageovertime());
    }
    private void  OnTriggerStay2D(Collider2D other) {
    if(other.gameObject.name == "Player"){
        if(Input.GetKeyDown("q")){
            if(itemkey == inv.lefthanditem){
                HP = HPMax;
                fix.Play();
               

            }
            else{
                // The wrong item costs 10 HP, but an HP from 0 to 9 is set to 0. For example, 25
                // becomes 15 and 7 becomes 0.
                HP = HP < 10 && HP >= 0 ? 0 : HP -10;
                broke.Play();
            }
            // The hand is emptied whichever branch ran, so the held item is consumed.
            inv.changelefthand(9);
        }
        if(Input.GetKeyDown("e")){
            if(itemkey == inv.righthanditem){
                HP = HPMax;
                fix.Play();
              
            }
            else{
                HP = HP < 10 && HP >= 0 ? 0 : HP-10;
                broke.Play();
                
            }
            inv.changerighthand(9);
        }
    }
    }
    /// <summary>
    /// Starts itself again after each one-second wait. The checks and the Animator "power" value
    /// use HP as it stands after the wait, so a repair made during the wait counts.
    /// </summary>
    public IEnumerator Damageovertime(){
        HP = HP - 1;
        Debug.Log(HP);
        yield return new WaitForSeconds(1.0f);
        if(HP < 10 && HP > 0){
            beep.Play();
        }
        if(HP == 0){
            PlayerPrefs.SetInt("deadnum",PlayerPrefs.GetInt("deadnum")+1);

        }
        if(PlayerPrefs.GetInt("deadnum") >= 4){
            SceneManager.LoadScene(scene);
        }
        self.SetInteger("power",HP);
        StartCoroutine(Damageovertime());
    }
}
