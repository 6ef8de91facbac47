using UnityEngine;
using JalriTec;

public class PlayerThrowKnife : MonoBehaviour {

    public GameObject smoke;

    public ConstantForce rocketConstant;

    public GameObject ignoreCollision;

    public float bulletSpeed;

    public float damage;
    public float ammoCount; 
    
    private ConstantForce GernadePrefab;
    private KnifeController bullet;

    public bool OverrideDamage;

    private float gunReload;

    public AudioSource firingSound;

    public PlayerControl playerControl;
      

    public float gunFireRate = 0.07f; 
  
	void Start () {
		
	}

    public void Delay()
    {
        Constants.isGunStraight = true;
    }
    public void GunStraight()
    {
        Constants.isGunStraight = true;
    }
    public void ThrowKnife()
    {
       
            GernadePrefab = Instantiate(rocketConstant, transform.position, transform.rotation);
            // Converts the yaw to radians; sin gives the x part and cos the z part of the forward
            // direction.
            float z = Mathf.Sin(transform.rotation.eulerAngles.y * Mathf.PI / 180);
            float x1 = Mathf.Cos(transform.rotation.eulerAngles.y * Mathf.PI / 180);

        if (playerControl.knifeTarget != null)
        {
            // A homing throw is slow (1) so the follow camera can track it; a free throw goes at
            // 10.
            bulletSpeed = 1f;
        }
        else
        {
            bulletSpeed = 10;
        }
        GernadePrefab.relativeForce = new Vector3(0, 0, bulletSpeed);
        GernadePrefab.GetComponent<Rigidbody>().velocity = new Vector3(z * bulletSpeed, 0, x1 * bulletSpeed);

            bullet = GernadePrefab.gameObject.GetComponent<KnifeController>();
            bullet.damage = damage;
       

    }
}
