/*
 * In the Redactor scene, adds itself to the SaverLoader's objects list and removes itself when
 * destroyed. GetElement writes the transform as an XML instance element whose text is MyName and
 * whose attributes hold local position and world Euler angles. The loader passes that text to
 * Resources.Load, so MyName must name a prefab under Resources.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Linq;

public class SavableObj : MonoBehaviour
{
    public string MyName;

    private SaverLoader SvLd;

    void Start()
    {
        if(Application.loadedLevelName == "Redactor")
        {
            // Outside the Redactor scene SvLd stays unset and the object isn't tracked. Inside it,
            // a SaverLoader must exist when Start runs.
            SvLd = FindObjectOfType<SaverLoader>();
            SvLd.objects.Add(this);
        }
    }

    void OnDestroy()
    {
        if (Application.loadedLevelName == "Redactor")
        {
            SvLd.objects.Remove(this);
        }
    }

    public XElement GetElement()
    {
        // Position is local but rotation is world. The loader instantiates without a parent, so
        // the two match only for root objects. LINQ to XML formats these floats invariantly, which
        // matches the loader's parsing.
        XAttribute xP = new XAttribute("xP", transform.localPosition.x);
        XAttribute yP = new XAttribute("yP", transform.localPosition.y);
        XAttribute zP = new XAttribute("zP", transform.localPosition.z);

        XAttribute xR = new XAttribute("xR", transform.eulerAngles.x);
        XAttribute yR = new XAttribute("yR", transform.eulerAngles.y);
        XAttribute zR = new XAttribute("zR", transform.eulerAngles.z);

        XElement instance = new XElement("instance", MyName, xP, yP, zP, xR, yR, zR);

        return instance;
    }
}
