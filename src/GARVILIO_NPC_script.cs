/*
 * Guard AI that patrols back and forth along waypoints until it spots the object named "PC", then
 * chases it and shoots. FixedUpdate runs detection: a ray from the guard sets a line-of-sight flag
 * when it reaches an idle PC, and a sphere cast from the sweeping child sensor must also hit the
 * PC before the guard switches to chase. Update is skipped while the level manager reports pause;
 * otherwise it picks animations and runs either Patrol, which moves through the
 * CharacterController and colours the current waypoint's children, or Chase, which steers the
 * NavMeshAgent and fires bullets on a cooldown.
 */
using UnityEngine;

public class GARVILIO_NPC_script : MonoBehaviour {



    // AI NPC
    public Transform[] waypoint;
    /// <summary>
    /// Index into waypoint. Together with bl_go_back it walks the list forward and back, so 4
    /// waypoints are visited 0,1,2,3,2,1,0,...
    /// </summary>
    int currentWaypoint = 0;
    public Material Mt_waypoint_deafult_colour;
    public Material Mt_new_waypoint_colour;
    bool bl_go_back = false;
   

    public float fl_movement_Speed = 2;
    public float fl_running_Speed = 9;

   
    GameObject go_PC;
    /// <summary>
    /// Set only by Raycast_Actions and never cleared in this class, so chase lasts for the rest of
    /// the scene.
    /// </summary>
    bool bl_PC_spotted = false;
    bool bl_line_of_sight_check_PC_found = false;
    CharacterController cc;

    //for bullet instantiation
    public GameObject go_bullet;
    public GameObject go_gun;
    float fl_cooldown = 1;
    float fl_cooldown_time;

    //for mesh change
    public GameObject go_npc_mesh;



	GameObject go_raycast_object; // for raycast
	

    NavMeshAgent agent;

    //=====================

    Vector3 v3_moveDirection = Vector3.zero;
    float fl_gravity = 20;

	

	

    void Start () {

        agent = GetComponent<NavMeshAgent>();

        // Ray hits in Raycast_Actions are compared against this same name, so the player object
        // must be called exactly "PC".
        go_PC = GameObject.Find("PC");

        cc = GetComponent<CharacterController>();


        //=====RAYCAST
		// Takes the child named "go_for_raycast" as the sweeping sensor; without it
		// Raycast_Actions fails.
		foreach (Transform child in transform) {
			if(child.transform.name == "go_for_raycast"){
				 go_raycast_object = child.transform.gameObject;
			}//if
		}//foreach

	}//start
	

	void Update () {

        if (!GARVILIO_Level_Manager.bl_pause)
        {
            AnimationClips();

            if (!bl_PC_spotted) { Patrol(); }
            // While chasing, every waypoint child gets the default material and is hidden.
            if (bl_PC_spotted) { Chase();
                //if chsing, NPC resotes waypoints 
                foreach (Transform go_w in waypoint)
                {
                    foreach (Transform go in go_w)
                    {
                        go.transform.renderer.material = Mt_waypoint_deafult_colour;
                        go.transform.renderer.enabled = false;

                    }//foreach child
                }//foreach list child

            }//
        
        }


	}//update


    void FixedUpdate() {

        //Raycast rotation, physics within fixedupdate
        Raycast_Actions();

    }//FixedUpdate()


    /// <summary>
    /// Sweeps the sensor's yaw with PingPong(t*30, 30) - 10, which swings it between -10 and 20
    /// degrees each second. At t = 0.5 the yaw is 15 - 10 = 5.
    /// </summary>
    void Raycast_Actions() {

        //=== RAYCAST

        //raycast linear sweep       
        go_raycast_object.transform.localRotation = Quaternion.Euler(go_raycast_object.transform.localEulerAngles.x,
        Mathf.PingPong(Time.time * 30.0f, 30.0f) - 10,
        go_raycast_object.transform.localEulerAngles.z);
        //======i
	
		//raycast LOCK ON
        RaycastHit hit;
        Vector3 relPos = go_PC.transform.position - transform.position;

        // Casts 50 units toward the PC, starting one unit above the guard's origin.
        if (Physics.Raycast(transform.position + transform.up, relPos.normalized, out hit, 50))
        {// up prevents hitting obstacles

            if (hit.collider.name == "PC")
            {
                

                GARVILIO_Movement_Script move_script = go_PC.GetComponent<GARVILIO_Movement_Script>();

                // Line of sight counts only while the PC is Idle. A hit on a moving PC leaves the
                // flag as it was, and so does a ray that hits nothing.
                if (move_script.CurrentState == GARVILIO_Movement_Script.MovementState.Idle)


                {bl_line_of_sight_check_PC_found = true;}


            }

            
            else { 
			// Any other collider in the way clears line of sight.
			bl_line_of_sight_check_PC_found = false;}

        
        }//raycast hit

        
        //=============
		//sphere cast

        if (Physics.SphereCast(go_raycast_object.transform.position, 3, go_raycast_object.transform.forward, out hit, 55) &&
			bl_line_of_sight_check_PC_found && 
			hit.collider.name == "PC") {

			// Both tests must agree in the same step: the radius-3 sweep from the sensor hits the
			// PC within 55 units, and line of sight is set.
			bl_PC_spotted = true;
		}
			
        
        

    }//Raycast_Actions()


    //========================================================== functions

    void AnimationClips() {

        if (!bl_PC_spotted) { go_npc_mesh.animation.CrossFade("NPC_swat_model_walking"); }

        if (bl_PC_spotted) {

            float fl_distance_to_PC = Vector3.Distance(go_PC.transform.position, transform.position);

            // Beyond 2 units the shooting clip starts only at a speed of 2 or more; below that
            // speed, whatever clip was playing continues.
            if (fl_distance_to_PC > 2)
            {
                if (cc.velocity.magnitude >= 2)
                {
                    go_npc_mesh.animation.CrossFade("NPC_shooting");

                }
            }
            else
            {
                go_npc_mesh.animation.CrossFade("NPC_shooting_idle");
            }
        }
    
    }





    void Chase() {

        if (go_PC)
        {
            Vector3 PC_pos_xyz = go_PC.transform.position;
            PC_pos_xyz.y = transform.position.y;
            transform.LookAt(PC_pos_xyz);

            // Distance bands: between 2 and 30 the agent follows; under 2 it is told to stay where
            // it is; at 30 or more, or at exactly 2, the previous destination stands.
            float fl_distance_to_PC = Vector3.Distance(go_PC.transform.position, transform.position);

            //if distance is too far, i don't see character
            if (fl_distance_to_PC > 2 && fl_distance_to_PC < 30) {

                transform.LookAt(PC_pos_xyz);
                agent.SetDestination(go_PC.transform.position);
        
            }
            //and too near, i don't see character
            else if (fl_distance_to_PC < 2) {

                agent.SetDestination(transform.position);


			}

         
           
            //==== OPEN FIRE
            if (fl_cooldown_time < Time.realtimeSinceStartup)
            {
				
                // The bullet spawns at the gun's position and rotation, so its forward flight
                // follows the way the gun faces.
                Instantiate(go_bullet, go_gun.transform.position, go_gun.transform.rotation);
                // Random.Range with int arguments excludes the maximum, so it returns 0 here and
                // the interval is fl_cooldown, 1 s of real time, which Time.timeScale does not
                // affect.
                fl_cooldown_time = Time.realtimeSinceStartup + fl_cooldown + Random.Range(0,1);

            }
            //==============
            


        }

        v3_moveDirection.y -= fl_gravity * Time.deltaTime;

    }





    void Patrol() {

        Vector3 v3_wp = waypoint[currentWaypoint].position;
        Vector3 v3_direction;
        Quaternion newRotation;

        v3_wp.y = transform.position.y;
        v3_direction = v3_wp - transform.position;

        // Arrival is judged on the flattened distance, under 0.3 units, so waypoint height is
        // ignored. On the arrival frame the guard only advances the index and does not move.
        if(v3_direction.magnitude < 0.3f) {

            if (!bl_go_back)
            { currentWaypoint++; }

            if (bl_go_back)
            { currentWaypoint--; }




        }
        else {


            newRotation = Quaternion.LookRotation(v3_wp - transform.position);  

            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 2);

            cc.Move(v3_direction.normalized * fl_movement_Speed * Time.deltaTime);
        
        }//magnitude




        // Turnaround: reaching the last index switches to going back, and reaching 0 switches to
        // going forward.
        if (currentWaypoint >= waypoint.Length - 1) { bl_go_back = true; }
        if (currentWaypoint == 0) { bl_go_back = false; } 

        v3_moveDirection.y -= fl_gravity * Time.deltaTime;


        //waypoints
        foreach (Transform go_w in waypoint)
        {
            foreach (Transform go in go_w)
            {
                // Children of the current waypoint get the highlight material; all other waypoint
                // children get the default.
                if(go_w != waypoint[currentWaypoint]){

                    go.transform.renderer.material = Mt_waypoint_deafult_colour;

                }
                else{

                    go.transform.renderer.material = Mt_new_waypoint_colour;

                    
                }
            }//foreach child
        }//foreach list child


    
    
    }//patrol



}//cs
