/*
 * Moves the player from the Horizontal axis in FixedUpdate. Update drives the walk animation,
 * sprite facing and jumping.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{
    public Rigidbody2D Player;

    public float movespeed = 1;
    public float jumpforce = 5;
    public Transform groundCheck;
    public LayerMask groundLayer;
    public SpriteRenderer PlayerFlipper;
    public Animator PLayer;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        PLayer.SetFloat("walkspeed", Input.GetAxis("Horizontal"));
        if(Input.GetAxis("Horizontal")<0){
            PlayerFlipper.flipX = true;
        }
        if(Input.GetAxis("Horizontal")>0){
            PlayerFlipper.flipX = false;
        }
        // A jump replaces only the vertical velocity. isGrounded requires groundCheck to be within
        // 0.1 units of groundLayer.
        if(Input.GetButtonDown("Jump") && isGrounded()){
            Player.velocity =new Vector2(Player.velocity.x, jumpforce);
        }
    }
    private bool isGrounded(){
        if(Physics2D.OverlapCircle(groundCheck.position,0.1f,groundLayer)){
            return true;
        }
        return false;
    }
    private void FixedUpdate()
    {
        // Horizontal velocity is replaced on every physics step while the vertical part is kept,
        // so gravity and jumps carry through.
        Player.velocity =new Vector2(Input.GetAxis("Horizontal")*movespeed,Player.velocity.y);
    }
}
