// Stand-in for Unity's NavMeshAgent: walks straight to its destination.
namespace UnityEngine.AI;

public class NavMeshAgent : MonoBehaviour
{
    public float speed;
    Vector3 destination;

    public void SetDestination(Vector3 target) => destination = target;

    void Update()
    {
        var way = destination - transform.position;
        float stride = speed * Time.deltaTime;
        transform.position += way.Length() > stride ? Vector3.Normalize(way) * stride : way;
    }
}
