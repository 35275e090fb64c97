using UnityEngine;

[System.Serializable]
public class Objects_Creator : MonoBehaviour
{
    public GameObject[] @object;
    public int object_qty = 1;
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
    public float distance_from_player = 200;


    public void Start()
    {
        player = GameObject.Find("Player");
        distance_actual = this.transform.position.z;
        distance_created = distance_actual;
    }




    public void Update()
    {
        // The spawner always stays distance_from_player units ahead of the player.
        float positionz = player.transform.position.z + distance_from_player;
        Vector3 position = transform.position;
        position.z = positionz;
        transform.position = position;

        distance_actual = this.transform.position.z;

        //criacao

        if (!(distance_actual <= distance_created + distance_to_create))
        {
            // The mark advances even when Create spawns nothing, so a blocked spawn is skipped,
            // not deferred.
            distance_created = distance_actual;
            Create();

        }


    }


    public void Create()
    {
        if (Controller.can_play == true)
        {
            // The integer Range excludes its maximum, so it picks index 0 to object_qty-1.
            // object_qty must not exceed the array length.
            GameObject ob = Instantiate(@object[Random.Range(0, object_qty)]);
            float positionx = this.transform.position.x;
            Vector3 floatpositionx = ob.transform.position;
            floatpositionx.x = positionx;
            ob.transform.position = floatpositionx;

            // Places the object 20 units behind the spawner.
            float positionz = this.transform.position.z - 20;
            Vector3 floatpositionz = ob.transform.position;
            floatpositionz.z = positionz;
            ob.transform.position = floatpositionz;


            // Picks lane 1 to 6 and moves the spawner's own x. The lane applies to the next
            // object, not this one.
            position = Random.Range(1, 7);

            if (position == 1)
            {
                float position2x = position_01;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }

            if (position == 2)
            {
                float position2x = position_02;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }

            if (position == 3)
            {
                float position2x = position_03;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }

            if (position == 4)
            {
                float position2x = position_04;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }

            if (position == 5)
            {
                float position2x = position_05;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }

            if (position == 6)
            {
                float position2x = position_06;
                Vector3 positionenemy = transform.position;
                positionenemy.x = position2x;
                transform.position = positionenemy;
            }



        }

    }

}
