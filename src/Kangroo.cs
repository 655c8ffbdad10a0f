/*
 * Drives an enemy creature that chases the Player-tagged object over a NavMesh, fights it at close
 * range and dies when its health reaches zero. Awake publishes this instance through the static
 * Instance and caches the Animator. Start fills in the health, agent and player references that
 * Update reads every frame. Each frame Update mirrors health into a world-space bar and then takes
 * one branch: attack within 2 units, chase beyond that, or idle. Damage flows both ways through
 * shared state: this script lowers Player.Instance.dogHealth and reads the player animal's
 * IsAttacking and Action flags from GuiManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kangroo : MonoBehaviour
{

  
    /// <summary>
    /// Health runs from 100 down to 0 and is shown divided by 100, so 50 fills half the slider.
    /// </summary>
    public float kangrooHealth;

    public GameObject targetLocked;
    public GameObject[] publicFellows;
    
    public bool istriceraptor;
    public bool isMoving;
    public bool isWalking;
    public bool isRunning;
    public bool kangrooattacking;
   
    public bool kangrooHalt;
    public bool isDead;
    public bool isActive;
    public bool kangroAttack;
  

    public float speed = 1;

    public Animator anim;

    private UnityEngine.AI.NavMeshAgent agent;
    public GameObject player;
    public GameObject runEnemie;
    private Player thePlayer;
    public int health = 100;
    public bool pA = true;
    public float smooth = 2;
    public float Dist = 100000f;
    public GameObject HealthbarCanvas;
    public Slider HealthBar;

   

    private static Kangroo instance;


   
        /// <summary>
        /// Holds whichever Kangroo ran Awake last, so with several in a scene the earlier ones are
        /// overwritten.
        /// </summary>
        public static Kangroo Instance
        {
            get
            {
                return instance;
            }
        }
    

    // Use this for initialization
    void Awake()
    {

        instance = this;
        anim = gameObject.GetComponent<Animator>();
       
    
    }

    // Use this for initialization
    void Start()

    {
        kangrooHealth = 100;
   
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        LockTarget();
        Dist = 200f;
        player = GameObject.FindGameObjectWithTag("Player");
        // Update reads thePlayer.character every frame, so the tagged object must carry a Player
        // component.
        thePlayer = player.GetComponent<Player>();
        isDead = false;
        if (isMoving)
        {
            pA = true;
        }
     

    }


    public void LockTarget()
    { 
    
       
    
    
    }


    // Update is called once per frame
    void Update()
    {



        //--------------new UI control snippet-------------------------------------------

        HealthbarCanvas.transform.LookAt(SmoothFollow.Instance.transform.position);

        // Maps health into the slider's 0–1 range: for example, 76 health shows as 0.76.
        HealthBar.value = kangrooHealth / 100f;


        //-------------------------------------------------------------------------------

        //Health
        if(kangrooHealth <= 0)
        {
            // DeathCall runs on every frame once health is at or below zero. Its isDead guard
            // limits the collider and animation changes to the first call.
            DeathCall();

        }
        //situation when close to the player
        else if (Vector3.Distance(gameObject.transform.position, player.transform.position) <= 2f && !thePlayer.character.Death)
        {

           
            // Within 2 units the agent is stopped by zeroing its speed rather than disabled, so
            // the chase branch can resume it just by setting the speed again.
            agent.speed = 0f;
            anim.SetInteger("preyanim", 4);
           
            // Damage uses the kangroAttack value left by the previous frame, so the first frame in
            // range deals none. At 6 per second, a 150-health dog lasts 25 seconds.
            if(Time.timeScale == 1f && kangroAttack == true)
            {

                Player.Instance.dogHealth -= 6f * Time.deltaTime;


            }
            

            transform.LookAt(player.transform.position);
            kangroAttack = true;

            // Checks run in order. An attacking dog drains 24 health per second, about 4.2 seconds
            // from 100, while the kangaroo keeps attacking back. Otherwise the dog's Action flag
            // halts the kangaroo's attack, and clearing that flag resumes it.
            if (GuiManager.Instance.PlayerAnimal.IsAttacking == true)
            {
                kangrooHealth -= 24f * Time.deltaTime;
               

            }

            else if (GuiManager.Instance.PlayerAnimal.Action == true)
            {
                kangrooHalt = true;
                anim.SetInteger("preyanim", 0);
                kangroAttack = false;
            }

            else if (GuiManager.Instance.PlayerAnimal.Action == false)
            {
                kangrooHalt = false;
                anim.SetInteger("preyanim", 4);
                kangroAttack = true;
            }
        }
        else if(Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position) > 1.3f && !thePlayer.character.Death)
        {
            
            // Beyond 2 units the agent runs at 3.5 toward the player's current position, refreshed
            // every frame, and attacking is cleared.
            anim.SetInteger("preyanim", 1);
            isRunning = true;
            agent.speed = 3.5f;
            
            agent.destination = player.transform.position;
            kangroAttack = false;
        }

        else
        {
            // Reached only while the player character is dead, since the two branches above cover
            // every distance otherwise. The kangaroo idles without attacking.
            kangrooHalt = true;
            anim.SetInteger("preyanim", 0);
            kangroAttack = false;
        }

    }


    /// <summary>
    /// Disabling the agent, hiding the bar and cancelling pending Invoke calls happen on every
    /// call. Turning off every BoxCollider and playing death state 3 happen only the first time.
    /// </summary>
    public void DeathCall()
    {
        agent.enabled = false;
        HealthbarCanvas.SetActive(false);
        CancelInvoke();
        if (!isDead)
        {
           

            isActive = false;
            isDead = true;
            isMoving = false;
            speed = 0;
            BoxCollider[] coll = gameObject.GetComponents<BoxCollider>();
            for (int i = 0; i < coll.Length; i++)
            {
                coll[i].enabled = false;
            }
            anim.SetInteger("preyanim", 3);
        }
    }
 

}
