using UnityEngine;

public class BotDestroyer : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Only "Bot" tagged colliders are killed, and only while the game is not paused.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (Library.action && collider.gameObject.tag == "Bot")
        {
            collider.GetComponent<Bot>().Die(true);
        }
    }
}
