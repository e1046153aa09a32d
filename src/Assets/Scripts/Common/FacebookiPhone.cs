/*
 * Only declares a static instance slot C and an integer SNSpic.
 */
using UnityEngine;
using Prime31;
using System.Security.Cryptography;

public class FacebookiPhone : MonoBehaviourGUI {
	public static FacebookiPhone C;
	public int SNSpic;


}
