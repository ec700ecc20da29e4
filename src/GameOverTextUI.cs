/*
 * Declares a MonoBehaviour with no members, so it adds no behavior.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GameOverTextUI : MonoBehaviour {
    
}
