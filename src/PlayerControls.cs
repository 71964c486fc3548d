/*
 * Controls the single player character: Update reads arrow keys or cross-platform buttons, sets
 * horizontal velocity and the move animation, Jump checks for ground with three downward raycasts,
 * and Kill spawns a corpse and destroys the player. Other scripts reach the player through the
 * static player field, which tests as null once the object is destroyed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerControls : MonoBehaviour
{
    public static PlayerControls player;
    public float jumpForce = 5f;
    public float speed = 5f;

    public delegate void OnJumpDelegate();
    public OnJumpDelegate OnJump;
    public GameObject deadPlayer;

    public bool killed;

    BoxCollider2D boxCollider;
    Vector2 colliderSize;
    Animator anim;

    float velocity;
    Rigidbody2D rb;

    public Animator animatorController
    {
        get
        {
            if (!anim)
                anim = GetComponent<Animator>();
            return anim;
        }
    }

    void Awake()
    {
        if (player == null)
            player = this;
        else
            DestroyImmediate(gameObject);
    }
    
    void Update()
    {
        if (killed)
            return;

        if (rb == null) rb = GetComponent<Rigidbody2D>();

        velocity = 0f;

        // Holding both directions cancels out to zero.
        if (CrossPlatformInputManager.GetButton("Right") || Input.GetKey(KeyCode.RightArrow)) velocity += speed;
        if (CrossPlatformInputManager.GetButton("Left") || Input.GetKey(KeyCode.LeftArrow)) velocity -= speed;

        if (CrossPlatformInputManager.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Space))
        {
            Jump();
        }

        // The vertical velocity is kept so that gravity and jumps are not overwritten.
        rb.velocity = new Vector2(velocity, rb.velocity.y);

        // The move animation and sound play only while vertical speed is near zero and the player
        // is moving sideways.
        if (Mathf.Abs(rb.velocity.y) < 0.1f && Mathf.Abs(velocity) > 0.1f)
        {
            animatorController.SetBool("move", true);
            AudioMaster.instance.PlayMove();
        }
        else
        {
            animatorController.SetBool("move", false);
        }
    }

    void Jump()
    {
        if (!boxCollider)
        {
            boxCollider = GetComponent<BoxCollider2D>();
            // The collider size is converted to world units and cached on the first jump, so later
            // scale changes are not picked up.
            colliderSize = new Vector2(boxCollider.size.x * transform.lossyScale.x, boxCollider.size.y * transform.lossyScale.y);
        }

        RaycastHit2D hitLeft = Physics2D.Raycast((Vector2)transform.position - new Vector2(colliderSize.x * 0.5f, 0f), Vector2.down);
        RaycastHit2D hit = Physics2D.Raycast((Vector2)transform.position, Vector2.down);
        RaycastHit2D hitRight = Physics2D.Raycast((Vector2)transform.position + new Vector2(colliderSize.x * 0.5f, 0f), Vector2.down);

        // A jump is refused only if all three rays hit more than 55% of the collider height below
        // the center; one close hit is enough. For example, a collider 1 unit tall needs a hit
        // within 0.55 units.
        if (transform.position.y - hitLeft.point.y > colliderSize.y * 0.55f)
            if (transform.position.y - hit.point.y > colliderSize.y * 0.55f)
                if (transform.position.y - hitRight.point.y > colliderSize.y * 0.55f)
                    return;


        rb.velocity = new Vector2(rb.velocity.x, jumpForce);
        AudioMaster.instance.PlayJump();
        if (OnJump != null)
            OnJump();
    }

    public void Kill()
    {
        // killed prevents a second corpse, and it also makes Update stop reading input.
        if (killed)
            return;

        killed = true;
        GameObject playerCorpse = Instantiate(deadPlayer, transform.position, Quaternion.identity);
        playerCorpse.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
        AudioMaster.instance.StopMusic();
        AudioMaster.instance.PlaySplat();
        Destroy(gameObject);
    }

    public void Hide()
    {
        foreach(Transform t in transform)
        {
            if (t.GetComponent<SpriteRenderer>())
                t.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);

            if (t.GetComponent<ParticleSystem>())
                t.gameObject.SetActive(false);
        }
    }
}
