using UnityEngine;

public class BonusScoreTextPooler : MonoBehaviour
{
}
