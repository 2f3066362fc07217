/*
 * Raises the score by 1 every 0.05 seconds, about 20 per second, plus bonuses through addtoscore.
 * Every change is written to the PlayerPrefs key "Score", which Start first resets to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class scorecounter : MonoBehaviour
{
    public int score;
    public TMP_Text scoretext;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("Score", 0);
        scoretext.text = score.ToString();
        StartCoroutine(ScoreCount());
    }
    public void addtoscore(int addnum){
        score = score + addnum;
        PlayerPrefs.SetInt("Score", score);
         scoretext.text = score.ToString();
    }
    public IEnumerator ScoreCount(){
        yield return new WaitForSeconds(0.05f);
        score = score + 1;
        PlayerPrefs.SetInt("Score", score);
        scoretext.text = score.ToString();
        StartCoroutine(ScoreCount());
    }
    
}
