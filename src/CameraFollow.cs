/*
 * Drags the object named 1_MainCamera after this object whenever it leaves a dead zone of deadZone
 * units on either axis, then keeps the camera no lower than minimumHeight.
 */
using UnityEngine;
 public  class CameraFollow : MonoBehaviour {

     public float deadZone;
     public float minimumHeight;
     GameObject cam;
     public bool followVertical = true;
     public bool followHorizontal = true;

     // Use this for initialization
     void Start()
     {
         // The camera is found by its scene name once, so renaming that object breaks the lookup.
         cam = GameObject.Find("1_MainCamera");
     }

     void FixedUpdate()
     {
         if (followHorizontal)
         {
             // Example with deadZone 5 and target x 10: a camera at x 15 is moved to 16, and one
             // at x 5 stays at 5. Each snap also copies the target's y and forces z to -1.
             if (cam.transform.position.x >= transform.position.x + deadZone)
             {
                 cam.transform.position = new Vector3(transform.position.x + deadZone + 1, transform.position.y, -1f);
             }
             if (cam.transform.position.x <= transform.position.x - deadZone)
             {
                 cam.transform.position = new Vector3(transform.position.x - deadZone, transform.position.y, -1f);
             }
         }
         if (followVertical)
         {
             if (cam.transform.position.y >= transform.position.y + deadZone)
             {
                 cam.transform.position = new Vector3(transform.position.x, transform.position.y + deadZone, -1f);
             }
             if (cam.transform.position.y <= transform.position.y - deadZone)
             {
                 cam.transform.position = new Vector3(transform.position.x, transform.position.y - deadZone, -1f);
             }
         }
         // This clamp runs last, so it overrides any vertical snap in the same step.
         if (cam.transform.position.y < minimumHeight)
             cam.transform.position = new Vector3(cam.transform.position.x, minimumHeight, -1f);

     }

     // Update is called once per frame
     void Update()
     {
     }
 }
