// Stand-in for FairyGUI's XML node, handed to ConstructFromXML.
namespace FairyGUI.Utils;

public class XML { }
