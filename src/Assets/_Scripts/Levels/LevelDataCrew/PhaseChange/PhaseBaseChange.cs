/*
 * Empty MonoBehaviour that adds no fields or methods of its own.
 */
using ZenveZa;
using TCore;
using UnityEngine;

public class PhaseBaseChange : MonoBehaviour
{
}
