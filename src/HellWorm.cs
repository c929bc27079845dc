/*
 * Segment of a chained worm boss. A segment whose link is null or dead acts as head: it sets
 * falling speeds down its next chain, drifts around origin, spawns snakes and moves at 100. Other
 * segments spin and trail their link. Every segment fires two bouncing bullets sideways every 10
 * seconds.
 */
using UnityEngine;

public class HellWorm : Bot {
	public HellWorm link;
	public HellWorm next;
	public float speed;
	public float handling;
	public float rotation;
    public Vector3 origin;
	float bulletTimer = 10;
    Vector3 target;
    float timer;
    float snakeTimer = 30;
    bool nameSet;

	// Use this for initialization
	new void Start () {
        nameSet = true;
	}
	
	// Update is called once per frame
	void Update () {
        base.Update();
		if(Library.action)
		{
            // Losing the link promotes this segment, so when the head dies the segment behind it
            // takes over.
            if(link==null || !link.alive) 
			{
                boss = true;
                speed = 100;
                HellWorm bot = next;
                float tempSpeed = 95;
                while(bot!=null)
				{
                    bot.speed = tempSpeed;
                    // Speeds fall by 3 per segment, 95, 92, 89 and so on, so later segments are
                    // slower.
                    tempSpeed -= 3;
                    bot = bot.next;
                }
                if(nameSet)
				{
                    GameObject pres = (GameObject)Instantiate(Resources.Load("GUIBossName"), new Vector3(0.5f,0,0), Quaternion.identity);
				    pres.GetComponent<BossName>().SetName("HELL WORM");
                    nameSet = false;
                }
                Drift();

                if(snakeTimer<=0)
				{
                    // The first snake comes after 30 seconds, then one every 60.
                    Instantiate(Resources.Load("BotSnake"),transform.position + transform.right*5,Quaternion.LookRotation(transform.right));
                    snakeTimer = 60;
                }
                snakeTimer -= Time.deltaTime;
                cc.Move(transform.forward*speed*Time.deltaTime);
			}
            else
			{
                boss = false;
                // A segment that starts as a follower clears nameSet, so only one leading from its
                // first frame shows the banner.
                nameSet = false;
				rotation += 90 * Time.deltaTime;
				transform.LookAt(link.transform.position);
				transform.Rotate(0, 0, rotation);
				transform.position += transform.forward * speed * Time.deltaTime;
			}
            if(bulletTimer<=0)
			{
				Instantiate(Resources.Load("AmmoBouncingBullet"), transform.position + transform.right*5, Quaternion.LookRotation(transform.right)); 
              	Instantiate(Resources.Load("AmmoBouncingBullet"), transform.position - transform.right*5, Quaternion.LookRotation(-transform.right));
				bulletTimer = 10;
			}
			bulletTimer -= Time.deltaTime;
		}
	}
    void Drift()
	{
        if(timer<=0)
		{
            timer = 5;
            target = origin + Random.onUnitSphere * 100;
        }
        // It rolls until the target is within 0.5 of the pitch plane, then pitches toward it; a
        // target behind always pitches.
        Vector3 rotDir = transform.InverseTransformPoint(target);
        if(rotDir.z<0)
		{
            transform.Rotate(-handling*Time.deltaTime,0,0);
        }
        else if(rotDir.x > 0.5f)
		{
            transform.Rotate(0,0,-handling*Time.deltaTime);
        }
        else if(rotDir.x < -0.5f)
		{
            transform.Rotate(0,0,handling*Time.deltaTime);
        }
        else if(rotDir.y > 0.5f) 
		{
            transform.Rotate(-handling*Time.deltaTime,0,0);
        }
        else if(rotDir.y < -0.5f)
		{
            transform.Rotate(handling*Time.deltaTime,0,0);
        }
        timer-=Time.deltaTime;
    }
}
