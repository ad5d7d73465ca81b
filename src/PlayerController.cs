/*
 * Runs one cheese descent. The body stays kinematic until a forward key gives a single impulse
 * that grows with the push upgrade, and sideways steering applies from then until the run stops.
 * Stop detection arms once forward speed exceeds 9, then ends the run when forward speed drops
 * below 5 or x leaves ±30. Stopping shows a random end message, and releasing R afterwards loads
 * scene 1 after one second. Checkpoint triggers add to the static scoreBonus, which Start resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour 
{

    public bool started = false;
    public bool cheeseStopped = false;
    public float pushForceBase;
    public float pushForceMult;
    public float steerSpeed;
    public AudioClip[] impactSoundList;
    public bool hasAbility;
    private bool checkSpeed = false;
    public static int scoreBonus = 0;
    
    
    private Text endText;


	void Start () 
    {
        started = false;
        cheeseStopped = false;
        checkSpeed = false;
        GameObject endTextObj = GameObject.FindGameObjectWithTag("EndText");
        endText = endTextObj.GetComponent<Text>();
        endText.enabled = false;

        // Kinematic holds the cheese in place until the launch.
        rigidbody.isKinematic = true;
        PlayerAbility.barOn = hasAbility;
        scoreBonus = 0;
	}

    void Update()
    {
        // Each release of R after stopping schedules another BackToShop call.
        if (Input.GetKeyUp(KeyCode.R) && cheeseStopped) {
            Invoke("BackToShop", 1);
        }
    }
		
	void FixedUpdate () 
    {
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) {
            // The started flag limits the launch to one impulse. For example, with base 10,
            // multiplier 5 and pushUpgrade 3, the impulse is 25.
            if (started == false) {
                rigidbody.isKinematic = false;
                rigidbody.AddForce(Vector3.forward * (pushForceBase + pushForceMult * GameController.pushUpgrade), ForceMode.Impulse);
                started = true; 
            }
        }

        if (started == true && cheeseStopped == false)
        {
            float moveHorizontal = Input.GetAxis("Horizontal");
            Vector3 straferMovement = new Vector3(moveHorizontal, 0f, 0f);
            
            // Steering right applies below 10 sideways speed and steering left above -10, capping
            // the sideways speed either way.
            if (rigidbody.velocity.x < 10 && moveHorizontal > 0) {
                rigidbody.AddForce(straferMovement * steerSpeed, ForceMode.Acceleration);
            } else if (rigidbody.velocity.x > -10 && moveHorizontal < 0) {
                rigidbody.AddForce(straferMovement * steerSpeed, ForceMode.Acceleration);
            }
        }

        //detecting speed for stopping cheese
        if (checkSpeed) {
            // This runs only once the speed check is armed, so the cheese sitting still before
            // launch cannot end the run.
            if (rigidbody.velocity.z < 5) {
                StopCheese();
            }
        }

        //OOB stopping if off the hill
		if (transform.position.x < -30 || transform.position.x > 30) {
            // Leaving the ±30 band also ends the run only after arming.
            if (checkSpeed) {
                StopCheese();
            }
        }

        //checkSpeed for stopping cheese on flat ground
        //cant be triggered at start because checkSpeed != true until player is captured in cheese
        if (rigidbody.velocity.z > 9 && cheeseStopped == false) {
            checkSpeed = true;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        //play hit sound
        if (other.tag == "Victim") {
            audio.clip = impactSoundList[Random.Range(0, impactSoundList.Length)];
            audio.pitch = Random.Range(0.6f, 1.1f);
            audio.Play();
        }

        //count number of checkpoints that has been passed
        if (other.tag == "Checkpoint") {
            // Each trigger entry adds one, so entering the same checkpoint again counts again.
            scoreBonus++;
        }
    }

    void StopCheese() {
        cheeseStopped = true;
        // Rotation is unfrozen so the stopped cheese can topple freely.
        rigidbody.freezeRotation = false;

        // Disarming checkSpeed, together with cheeseStopped, prevents re-arming and a repeated
        // StopCheese.
        checkSpeed = false;
        endText.enabled = true;

        string newText = "def";
        // The integer Random.Range excludes its maximum, so this picks 0 to 4 and every case is
        // reachable.
        switch (Random.Range(0,5)) {
            case 0:
                newText = "Oh no...";
                break;
            case 1:
                newText = "You Win!";
                break;
            case 2:
                newText = "Cheese Over";
                break;
            case 3:
                newText = "Press 'R' to pay respects";
                break;
            case 4:
                newText = "Say Cheese!";
                break;
        }
        endText.text = newText;
    }

    void BackToShop() {
        Application.LoadLevel(1);
    }
}
