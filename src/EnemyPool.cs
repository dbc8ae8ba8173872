using UnityEngine;

/// <summary>
/// Marks the pool object for the knights. SpawnEnemy fetches it, but knights are instantiated and
/// destroyed, so it holds nothing yet.
/// </summary>
public class EnemyPool : MonoBehaviour
{
}
