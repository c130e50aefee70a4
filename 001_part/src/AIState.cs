/// <summary>
/// An enemy's AI state (NavMeshWaypoints; EnemyBase and ExplodeEnemiesGenerator send it to a boss).
/// </summary>
public enum AIState { Idle, Patrol, Chase, Attack, Die, Dying }
