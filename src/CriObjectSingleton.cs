/*
 * Declares an empty MonoBehaviour whose behavior comes entirely from SingletonMonoBehaviour.
 */
using UnityEngine;

public class CriObjectSingleton : SingletonMonoBehaviour<CriObjectSingleton>
{
}
