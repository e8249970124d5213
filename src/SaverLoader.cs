/*
 * Saves the editor level as LVL.xml in Application.persistentDataPath. Save writes one instance
 * element per registered SavableObj under a root element and overwrites the file. Load, called
 * from Start, reads the file back and instantiates each entry, and returns early when no file
 * exists.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using System.IO;
using UnityEngine;

public class SaverLoader : MonoBehaviour
{
    /// <summary>
    /// SavableObj.Start and OnDestroy keep this list current, and its order becomes the element
    /// order in the file.
    /// </summary>
    public List<SavableObj> objects = new List<SavableObj>();

    void Start()
    {
        Load();
    }

    public void Save()
    {
        XElement root = new XElement("root");

        foreach(SavableObj obj in objects)
        {
            root.Add(obj.GetElement());
        }

        XDocument document = new XDocument(new object[] { root });
        // The whole file is replaced on each save. An empty list writes a bare root element, so
        // the next load creates nothing.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "LVL.xml"), document.ToString());
    }

    public void Load()
    {
        if (!File.Exists(Path.Combine(Application.persistentDataPath, "LVL.xml")))
        {
            return;
        }
        // A file whose top element isn't named root yields null here, and GenerateScene then
        // throws.
        XDocument XD = XDocument.Load(Path.Combine(Application.persistentDataPath, "LVL.xml"));
        XElement XE = XD.Element("root");
        GenerateScene(XE);
    }

    void GenerateScene(XElement root)
    {
        foreach (var instance in root.Elements("instance"))
        {
            Vector3 PosPrefab = Vector3.zero;
            Vector3 RotPrefab = Vector3.zero;

            // Parsing with the invariant culture reads "1.5" the same way on devices whose locale
            // uses comma decimals. A missing attribute throws.
            PosPrefab.x = float.Parse(instance.Attribute("xP").Value, CultureInfo.InvariantCulture);
            PosPrefab.y = float.Parse(instance.Attribute("yP").Value, CultureInfo.InvariantCulture);
            PosPrefab.z = float.Parse(instance.Attribute("zP").Value, CultureInfo.InvariantCulture);

            RotPrefab.x = float.Parse(instance.Attribute("xR").Value, CultureInfo.InvariantCulture);
            RotPrefab.y = float.Parse(instance.Attribute("yR").Value, CultureInfo.InvariantCulture);
            RotPrefab.z = float.Parse(instance.Attribute("zR").Value, CultureInfo.InvariantCulture);

            // instance.Value is the element text, which is the saved MyName. Rotation is applied
            // after creation through eulerAngles. Loaded objects that carry SavableObj register
            // themselves in Start, so they are included in the next Save.
            GameObject Instance = Instantiate(Resources.Load<GameObject>(instance.Value), PosPrefab, Quaternion.identity);
            Instance.transform.eulerAngles = RotPrefab;
        }
    }
}
