/*
 * Keeps the spawner a fixed z distance ahead of the player and spawns a random prefab each time it
 * has moved distance_to_create past the last spawn point. Update moves the spawner and decides
 * when to call Create. Create places the new object at the spawner's current x, 20 units behind it
 * on z, and then moves the spawner to one of six lane x values for the next spawn.
 */
using UnityEngine;

[System.Serializable]
public class Objects_Creator : MonoBehaviour
{
    /// <summary>
    /// Only the first object_qty entries can be picked, so object_qty must not be larger than this
    /// array.
    /// </summary>
    public GameObject[] @object;
    public int object_qty = 1;
    /// <summary>
    /// Last lane chosen, from 1 to 6; lane n takes its x from position_0n.
    /// </summary>
    public int position = 1;
    public float position_01;
    public float position_02;
    public float position_03;
    public float position_04;
    public float position_05;
    public float position_06;

    public GameObject player;

    public float distance_to_create = 10;
    public float distance_actual;
    public float distance_created;
    /// <summary>
    /// The spawner's z is held this far ahead of the player's z on every frame.
    /// </summary>
    public float distance_from_player = 200;


    public void Start()
    {
        player = GameObject.Find("Player");
        // Starting from the spawner's own z means the first spawn comes once it has moved
        // distance_to_create past its start.
        distance_actual = this.transform.position.z;
        distance_created = distance_actual;
    }




    public void Update()
    {
        Vector3 spawner_position = transform.position;
        // Only z follows the player; x stays on the lane Create picked last.
        spawner_position.z = player.transform.position.z + distance_from_player;
        transform.position = spawner_position;

        distance_actual = this.transform.position.z;

        //criacao

        if (!(distance_actual <= distance_created + distance_to_create))
        {
            // With distance_created at 300 and distance_to_create 10, a spawn fires once z passes
            // 310, and 310.4 becomes the new mark; at most one object spawns per frame.
            distance_created = distance_actual;
            Create();

        }


    }


    public void Create()
    {
        // When play is off, no object spawns, but Update has already moved the mark forward, so
        // that stretch of road stays empty.
        if (Controller.can_play == true)
        {
            // The integer Random.Range excludes its upper bound, giving indexes 0 to object_qty -
            // 1.
            GameObject ob = Instantiate(@object[Random.Range(0, object_qty)]);
            Vector3 object_position = ob.transform.position;
            object_position.x = this.transform.position.x;
            ob.transform.position = object_position;

            object_position = ob.transform.position;
            object_position.z = this.transform.position.z - 20;
            ob.transform.position = object_position;


            // The range 1 to 7 gives 1 to 6, and each value matches exactly one branch below; the
            // new x applies to the next spawn, not to this one.
            position = Random.Range(1, 7);

            if (position == 1)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_01;
                transform.position = spawner_position;
            }

            if (position == 2)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_02;
                transform.position = spawner_position;
            }

            if (position == 3)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_03;
                transform.position = spawner_position;
            }

            if (position == 4)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_04;
                transform.position = spawner_position;
            }

            if (position == 5)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_05;
                transform.position = spawner_position;
            }

            if (position == 6)
            {
                Vector3 spawner_position = transform.position;
                spawner_position.x = position_06;
                transform.position = spawner_position;
            }



        }

    }

}
