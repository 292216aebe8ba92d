/*
 * Releases one volley of bombs when the plane's trigger first touches a collider. The bomb count
 * comes from the parent AirStrikeScript, and each bomb spawns at the plane's position with a
 * random tilt; clearing bombsDropped in OnEnable allows one volley per activation.
 */
using UnityEngine;
using System.Collections;

public class DropBomb : MonoBehaviour
{
    private const float MAX_THROW_ANGLE = 50f;
    private const float DROP_BOMB_DISTANCE = 1f;
    private const float ROTATION_SPEED = 100f;

    public GameObject player;
    public float SPEED = 200f;
    public AirStrikeBomb bombPrefab;
    public AirStrikeScript AirParent;

    private float distance;

    private int mAirStrikeLevel;
    private int mTotalBombs;
    private int mTotalPlanes;

    private bool bombsDropped;

    private Vector3 startingPos;
    public AudioSource jetSound;
    public AudioSource launchSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        bombsDropped = false;
    }

    void OnTriggerEnter(Collider collision)
    {
        // One pass drops one set of bombs, however many colliders the plane touches.
        if (bombsDropped)
        {
            return;
        }
        bombsDropped = true;

        for (int i = 0; i < AirParent.mTotalBombs; i++)
        {

            // Random.Range with int arguments returns 0 to 99, so the values 51 to 99 (49 of the
            // 100) give -1 and the values 0 to 50 give +1.
            float zSign = Random.Range(0, 100) > 50 ? -1 : 1;
            float xSign = Random.Range(0, 100) > 50 ? -1 : 1;

            // Tilts each bomb by up to MAX_THROW_ANGLE degrees either way about x and z, with no
            // rotation about y.
            AirStrikeBomb newBomb = bombPrefab.Spawn(gameObject.transform.position, Quaternion.Euler(xSign * Random.Range(0f, MAX_THROW_ANGLE), 0f, zSign * Random.Range(0f, MAX_THROW_ANGLE)));
            newBomb.dropBomb(3);
        }

        StartCoroutine(recycleSelf());
    }

    IEnumerator recycleSelf()
    {
        yield return new WaitForSeconds(5);
    }
}
