using UnityEngine;

// Only IEnemyState.Enter names EnemyMy: the smallest class that lets IEnemyState compile.
public class EnemyMy : MonoBehaviour { }
