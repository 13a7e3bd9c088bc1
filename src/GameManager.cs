using UnityEngine;

/// <summary>
/// Holds the level's passenger and drop-off areas for the guide arrow, and the truck's fuel and
/// damage for the activity's rewards.
/// </summary>
public class GameManager : MonoBehaviour {

    public static GameManager instance;

    /// <summary>
    /// -1 points at the passenger, 0 and up at that drop-off area, -1000 hides the arrow.
    /// </summary>
    public int TargetId;
    public GameObject HedefYolcu;
    public Transform[] YolcuBirakmaAlanlari;

    public float fuel;
    public float damage;

    void Awake()
    {
        instance = this;
    }

    public void Add10Fuel()
    {
        fuel += 10;
        print("Yakit +10: " + fuel);
    }

    /// <summary>
    /// The ambulance repairs the truck.
    /// </summary>
    public void FreeService()
    {
        damage = 0;
        print("Ambulans: hasar " + damage);
    }
}
