using UnityEngine;

public class ladder : MonoBehaviour
{
    public Rigidbody2D Player;
    public Collider2D Ladder;
    public Collider2D PlayerC;
    public int climbingSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // W wins over S. Velocity is set only while a key is held, otherwise gravity acts. The
        // player's FixedUpdate overwrites the x value.
        if(Ladder.IsTouching(PlayerC)&& Input.GetKey(KeyCode.W)){

            Player.velocity =new Vector2(0,climbingSpeed);

        }
        else{
            if(Ladder.IsTouching(PlayerC) && Input.GetKey(KeyCode.S)){
                Player.velocity = new Vector2(0,-1*climbingSpeed);
            }
        }
    }
}
