/*
 * Moves a siege projectile along a quadratic Bezier curve from FromPos through ControlPos to ToPos
 * over flyAllTime seconds, then plays a hit sound, spawns an impact effect at ToPos facing the
 * flight direction and destroys itself.
 */
using UnityEngine;

public class MapSiegeBullet : MonoBehaviour
{
    public Vector3 FromPos;
    public Vector3 ToPos;
    public Vector3 ControlPos;
    public float escapeTime = 0;
    public float flyAllTime = 2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float T = escapeTime / flyAllTime;
        Vector3 newPosition = Vector3.zero;
        // E.g. T of 0.5 gives 0.25 FromPos + 0.5 ControlPos + 0.25 ToPos; T is read before
        // escapeTime grows, so the last frame is drawn at T of 1 or more.
        newPosition = Mathf.Pow(1 - T, 2) * FromPos + 2 * T * (1 - T) * ControlPos + Mathf.Pow(T, 2) * ToPos;
        base.gameObject.transform.position = newPosition;


        escapeTime += Time.deltaTime;
        if(T >= 1)
        {
            SoundManager.instance.Play(113, null);
            ParticleEntity entity = ParticleManager.instance.Add("Prefabs/Effect", "Effects_BigMap_War_Toushiqi_HitEffect",1, base.gameObject.transform.parent);
            entity.transform.position = ToPos;
            Quaternion tempRoation = Quaternion.LookRotation(ToPos - FromPos,Vector3.up);
            entity.transform.rotation = tempRoation;

            Destroy(base.gameObject);
        }
	}
}
