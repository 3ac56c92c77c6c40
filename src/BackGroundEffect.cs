/*
 * Endlessly animates a gradient: each cycle blends one of three randomly chosen corners from its
 * colour to a random colour over five seconds.
 */
using UnityEngine;
using System.Collections;
using uCPf;

[RequireComponent(typeof(GradationUI))]
public class BackGroundEffect : MonoBehaviour
{
    GradationUI gradationUI;

    void Start()
    {
        gradationUI = GetComponent<GradationUI>();
        StartCoroutine(ColorChanger());
    }

    IEnumerator ColorChanger()
    {
        while (true)
        {
            int vertex = Random.Range(0, 3);
            Color fromColor = gradationUI.colors[vertex];
            Color toColor = new Color(Random.value, Random.value, Random.value);
            float lerpTime = 0f;
            // Color.Lerp clamps its factor at 1, so once lerpTime reaches 5 the colour equals
            // toColor and the loop ends.
            while (gradationUI.colors[vertex] != toColor)
            {
                gradationUI.colors[vertex] = Color.Lerp(fromColor, toColor, lerpTime / 5f);
                lerpTime += Time.deltaTime;
                gradationUI.UpdateColors();
                yield return null;
            }
            yield return null;
        }
    }
}
