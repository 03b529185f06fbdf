/*
 * Empty MonoBehaviour; adding it to an object attaches no behaviour.
 */
using UnityEngine;

public class PPStoreKitManager : MonoBehaviour
{

}
