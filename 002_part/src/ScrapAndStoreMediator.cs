/*
 * Copies the electrical and mechanical scrap strings from ScrapScoring into two labels every
 * frame.
 */
using UnityEngine;

public class ScrapAndStoreMediator : MonoBehaviour
{
    public UILabel scrapElectrical;
    public UILabel scrapMechanical;

    void Update()
    {
        scrapElectrical.text = ScrapScoring.getElectricalScrapAmount();
        scrapMechanical.text = ScrapScoring.getMechanicalScrapAmount();
    }
}
