using UnityEngine;
using UnityEngine.SceneManagement;
public class goplace : MonoBehaviour
{
    public int place;
    /// <summary>
    /// Public so UI buttons can call it. place is a build index.
    /// </summary>
    public void dothing(){

     SceneManager.LoadScene(place);

    }
    public void otherthing(){
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
