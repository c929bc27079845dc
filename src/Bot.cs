using UnityEngine;

/// <summary>
/// Base of every enemy. Whoever spawns a bot sets alive, original and its id; a bot whose hp runs
/// out dies and scores for the player.
/// </summary>
public class Bot : Photon.MonoBehaviour {

	/// <summary>
	/// Last id handed to a bot spawned outside a wave; BeaconFactory takes ++Bot.ID.
	/// </summary>
	public static int ID;

	public int id;
	public float hp = 100;
	public bool alive;
	public bool original;
	public bool fire = true;
	public bool boss;
	public CharacterController cc;

	/// <summary>
	/// Points the player gets for the kill.
	/// </summary>
	public int score = 100;
	/// <summary>
	/// Prefab shown where the bot dies; empty for none.
	/// </summary>
	public string blast = "EffectBigBlast";

	bool dead;

	// Use this for initialization
	protected void Start () {
		if(cc == null)
			cc = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	protected void Update () {
		// Subclasses with their own Start skip the one above, so cc is also picked up here.
		if(cc == null)
			cc = GetComponent<CharacterController>();
	}

	[RPC]
	public void SetID(int id) {
		this.id = id;
	}

	[RPC]
	public void SetFire(bool fire) {
		this.fire = fire;
	}

	/// <summary>
	/// Returns false when the bot had no hp left, so the hit did not land. The hit that empties hp
	/// kills the bot and scores. alive is not checked: BeaconFactory spawns bots without it.
	/// </summary>
	public bool Damage(float damage) {
		if(hp <= 0)
			return false;
		hp -= damage;
		if(hp <= 0) {
			hp = 0;
			Die(false);
		}
		return true;
	}

	/// <summary>
	/// forced is true for a kill not by the player (cleared wave, destroyer zone, fuse), which gives
	/// no score. Later calls on the same bot do nothing.
	/// </summary>
	public void Die(bool forced) {
		if(dead)
			return;
		dead = true;
		alive = false;
		if(!forced)
			Library.Score(score);
		if(!string.IsNullOrEmpty(blast))
			Instantiate(Resources.Load(blast), transform.position, transform.rotation);
		// Online only the original is destroyed, through Photon, which removes every copy.
		if(Library.network && original)
			PhotonNetwork.Destroy(gameObject);
		else
			Destroy(gameObject);
	}
}
