/*
 * Copies the electrical and mechanical scrap amounts from ScrapScoring into two NGUI labels every
 * frame. Start only logs an error for each unassigned label and does not disable the component.
 */
using UnityEngine;

public class ScrapTextHandler : MonoBehaviour
{
    public UILabel scrapElectrical;
    public UILabel scrapMechanical;

	public void Start ()
    {
        if (scrapElectrical == null)
        {
            Debug.LogError("scrapElectrical is NULL");
        }
        if (scrapMechanical == null)
        {
            Debug.LogError("scrapMechanical is NULL");
        }
    }
	
	public void Update ()
    {
        scrapElectrical.text = ScrapScoring.getElectricalScrapAmount();
        scrapMechanical.text = ScrapScoring.getMechanicalScrapAmount();
    }
}
