/*
 * Adds up frame time from Start and destroys its own GameObject once the total reaches _time
 * seconds.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
    [SerializeField]
    private float _time;

    private float timer;

    void Start()
    {
        timer = 0;
    }

    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= _time)
        {
            Destroy(gameObject);
        }
    }
}
