/*
 * Colours a car model by assigning paired materials to four renderers: the body gets a B material,
 * and the components and both mudguards get the matching C material. With RandomTexture on, Start
 * picks one of nine colours once, through a chain of weighted draws, and Update does nothing. With
 * it off, Update reapplies every frame the colour named by the static color string. That string is
 * shared by every instance, so a change to it shows on all such cars on the next frame, and any
 * unrecognised name gives red.
 */
using UnityEngine;

public class TextureChanger: MonoBehaviour
{
    public Material BRed;
    public Material CRed;
    public Material BBlue;
    public Material CBlue;
    public Material BGreen;
    public Material CGreen;
    public Material BYellow;
    public Material CYellow;
    public Material BWhite;
    public Material CWhite;
    public Material BBlack;
    public Material CBlack;
    public Material BPink;
    public Material CPink;
    public Material BOrange;
    public Material COrange;
    public Material BRainbow;
    public Material CRainbow;

    /// <summary>
    /// Each of these must carry a MeshRenderer, because every branch calls
    /// GetComponent&lt;MeshRenderer&gt;() on all four and uses the result directly.
    /// </summary>
    public GameObject CarBody;
    public GameObject CarComponents;
    public GameObject Mudguard;
    public GameObject Mudguard1;

    //Manager
    public bool RandomTexture = false;

    /// <summary>
    /// Static, so one value applies to every TextureChanger. Update compares it against lower-case
    /// names, and the default "red" falls through to the final else.
    /// </summary>
    public static string color = "red";

    /// <summary>
    /// Acts only when RandomTexture is on. The colour it sets then stays, because Update does
    /// nothing in that mode.
    /// </summary>
    void Start()
    {
        if (RandomTexture == true)
        {
            // Relative weights summing to 630. Red has no test of its own; it is what remains when
            // every other check fails.
            float Red = 150;
            float Blue = 125;
            float Green = 125;
            float Yellow = 15;
            float White = 20;
            float Black = 70;
            float Pink = 60;
            float Orange = 25;
            float Rainbow = 40;
            float TotalChance = Red + Blue + Green + Yellow + White + Black + Pink + Orange + Rainbow;

            string CarColor;
            // Random.Range with floats returns a value from 0 to TotalChance inclusive. Adding 1
            // and comparing with the weight means a colour wins when the draw is at most weight -
            // 1, so Blue wins for draws up to 124 out of 630, about 19.7%.
            if (Random.Range(0, TotalChance) + 1 <= Blue)
            {
                CarColor = "Blue";
            }
            else
            {
                // Each later step drops the weights already tested from the total before drawing
                // again. Green wins for draws up to 124 out of 505; multiplied by the 506/630
                // chance of getting this far, that is again about 19.7% overall.
                TotalChance = Red + Green + Yellow + White + Black + Pink + Orange + Rainbow;
                if (Random.Range(0, TotalChance) + 1 <= Green)
                {
                    CarColor = "Green";
                }
                else
                {
                    TotalChance = Red + Yellow + White + Black + Pink + Orange + Rainbow;
                    if (Random.Range(0, TotalChance) + 1 <= Yellow)
                    {
                        CarColor = "Yellow";
                    }
                    else
                    {
                        TotalChance = Red + White + Black + Pink + Orange + Rainbow;
                        if (Random.Range(0, TotalChance) + 1 <= White)
                        {
                            CarColor = "White";
                        }
                        else
                        {
                            TotalChance = Red + Black + Pink + Orange + Rainbow;
                            if (Random.Range(0, TotalChance) + 1 <= Black)
                            {
                                CarColor = "Black";
                            }
                            else
                            {
                                TotalChance = Red + Pink + Orange + Rainbow;
                                if (Random.Range(0, TotalChance) + 1 <= Pink)
                                {
                                    CarColor = "Pink";
                                }
                                else
                                {
                                    TotalChance = Red + Orange + Rainbow;
                                    if (Random.Range(0, TotalChance) + 1 <= Orange)
                                    {
                                        CarColor = "Orange";
                                    }
                                    else
                                    {
                                        // Last step: the total is 190, and Rainbow wins for draws
                                        // up to 39, about 20.5% of this step; otherwise the car is
                                        // Red.
                                        TotalChance = Red + Rainbow;
                                        if (Random.Range(0, TotalChance) + 1 <= Rainbow)
                                        {
                                            CarColor = "Rainbow";
                                        }
                                        else
                                        {
                                            CarColor = "Red";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // CarColor is always one of the nine capitalised names assigned above; the final else
            // handles Red.
            if (CarColor == "Blue")
            {
                // Every colour branch writes the same four renderers. Adding a colour means a new
                // weight, a new step in the chain, and a new branch here and in Update.
                CarBody.GetComponent<MeshRenderer>().material = BBlue;
                CarComponents.GetComponent<MeshRenderer>().material = CBlue;
                Mudguard.GetComponent<MeshRenderer>().material = CBlue;
                Mudguard1.GetComponent<MeshRenderer>().material = CBlue;
            }
            else if (CarColor == "Green")
            {
                CarBody.GetComponent<MeshRenderer>().material = BGreen;
                CarComponents.GetComponent<MeshRenderer>().material = CGreen;
                Mudguard.GetComponent<MeshRenderer>().material = CGreen;
                Mudguard1.GetComponent<MeshRenderer>().material = CGreen;
            }
            else if (CarColor == "Yellow")
            {
                CarBody.GetComponent<MeshRenderer>().material = BYellow;
                CarComponents.GetComponent<MeshRenderer>().material = CYellow;
                Mudguard.GetComponent<MeshRenderer>().material = CYellow;
                Mudguard1.GetComponent<MeshRenderer>().material = CYellow;
            }
            else if (CarColor == "White")
            {
                CarBody.GetComponent<MeshRenderer>().material = BWhite;
                CarComponents.GetComponent<MeshRenderer>().material = CWhite;
                Mudguard.GetComponent<MeshRenderer>().material = CWhite;
                Mudguard1.GetComponent<MeshRenderer>().material = CWhite;
            }
            else if (CarColor == "Black")
            {
                CarBody.GetComponent<MeshRenderer>().material = BBlack;
                CarComponents.GetComponent<MeshRenderer>().material = CBlack;
                Mudguard.GetComponent<MeshRenderer>().material = CBlack;
                Mudguard1.GetComponent<MeshRenderer>().material = CBlack;
            }
            else if (CarColor == "Pink")
            {
                CarBody.GetComponent<MeshRenderer>().material = BPink;
                CarComponents.GetComponent<MeshRenderer>().material = CPink;
                Mudguard.GetComponent<MeshRenderer>().material = CPink;
                Mudguard1.GetComponent<MeshRenderer>().material = CPink;
            }
            else if (CarColor == "Orange")
            {
                CarBody.GetComponent<MeshRenderer>().material = BOrange;
                CarComponents.GetComponent<MeshRenderer>().material = COrange;
                Mudguard.GetComponent<MeshRenderer>().material = COrange;
                Mudguard1.GetComponent<MeshRenderer>().material = COrange;
            }
            else if (CarColor == "Rainbow")
            {
                CarBody.GetComponent<MeshRenderer>().material = BRainbow;
                CarComponents.GetComponent<MeshRenderer>().material = CRainbow;
                Mudguard.GetComponent<MeshRenderer>().material = CRainbow;
                Mudguard1.GetComponent<MeshRenderer>().material = CRainbow;
            }
            else
            {
                CarBody.GetComponent<MeshRenderer>().material = BRed;
                CarComponents.GetComponent<MeshRenderer>().material = CRed;
                Mudguard.GetComponent<MeshRenderer>().material = CRed;
                Mudguard1.GetComponent<MeshRenderer>().material = CRed;
            }
        }
    }

    /// <summary>
    /// Runs its work only when RandomTexture is off. The comparison is exact and case-sensitive, so
    /// "Blue" or any other unknown value ends in the red branch.
    /// </summary>
    void Update()
    {
        if (!RandomTexture)
        {
            if (color == "blue")
            {
                CarBody.GetComponent<MeshRenderer>().material = BBlue;
                CarComponents.GetComponent<MeshRenderer>().material = CBlue;
                Mudguard.GetComponent<MeshRenderer>().material = CBlue;
                Mudguard1.GetComponent<MeshRenderer>().material = CBlue;
            }
            else if (color == "green")
            {
                CarBody.GetComponent<MeshRenderer>().material = BGreen;
                CarComponents.GetComponent<MeshRenderer>().material = CGreen;
                Mudguard.GetComponent<MeshRenderer>().material = CGreen;
                Mudguard1.GetComponent<MeshRenderer>().material = CGreen;
            }
            else if (color == "yellow")
            {
                CarBody.GetComponent<MeshRenderer>().material = BYellow;
                CarComponents.GetComponent<MeshRenderer>().material = CYellow;
                Mudguard.GetComponent<MeshRenderer>().material = CYellow;
                Mudguard1.GetComponent<MeshRenderer>().material = CYellow;
            }
            else if (color == "white")
            {
                CarBody.GetComponent<MeshRenderer>().material = BWhite;
                CarComponents.GetComponent<MeshRenderer>().material = CWhite;
                Mudguard.GetComponent<MeshRenderer>().material = CWhite;
                Mudguard1.GetComponent<MeshRenderer>().material = CWhite;
            }
            else if (color == "black")
            {
                CarBody.GetComponent<MeshRenderer>().material = BBlack;
                CarComponents.GetComponent<MeshRenderer>().material = CBlack;
                Mudguard.GetComponent<MeshRenderer>().material = CBlack;
                Mudguard1.GetComponent<MeshRenderer>().material = CBlack;
            }
            else if (color == "pink")
            {
                CarBody.GetComponent<MeshRenderer>().material = BPink;
                CarComponents.GetComponent<MeshRenderer>().material = CPink;
                Mudguard.GetComponent<MeshRenderer>().material = CPink;
                Mudguard1.GetComponent<MeshRenderer>().material = CPink;
            }
            else if (color == "orange")
            {
                CarBody.GetComponent<MeshRenderer>().material = BOrange;
                CarComponents.GetComponent<MeshRenderer>().material = COrange;
                Mudguard.GetComponent<MeshRenderer>().material = COrange;
                Mudguard1.GetComponent<MeshRenderer>().material = COrange;
            }
            else if (color == "rainbow")
            {
                CarBody.GetComponent<MeshRenderer>().material = BRainbow;
                CarComponents.GetComponent<MeshRenderer>().material = CRainbow;
                Mudguard.GetComponent<MeshRenderer>().material = CRainbow;
                Mudguard1.GetComponent<MeshRenderer>().material = CRainbow;
            }
            else
            {
                // Reached for "red" and for any string not matched above, including null.
                CarBody.GetComponent<MeshRenderer>().material = BRed;
                CarComponents.GetComponent<MeshRenderer>().material = CRed;
                Mudguard.GetComponent<MeshRenderer>().material = CRed;
                Mudguard1.GetComponent<MeshRenderer>().material = CRed;
            }
        }
    }
}
