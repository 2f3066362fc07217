using UnityEngine;
using TMPro;
public class loadscore : MonoBehaviour
{
    public TMP_Text scoretext;
    // Start is called before the first frame update
    void Start()
    {
        // Shows the last score saved by scorecounter. This reads 0 if nothing was saved.
        scoretext.text = PlayerPrefs.GetInt("Score").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
