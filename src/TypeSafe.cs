using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using TypeSafe;
using UnityEngine;


#region TypeSafe.SRInput.cs
/// <summary>
/// The strings passed to InputAxis must exactly match axis names defined in the project's input
/// settings, including spaces such as "Mouse X". The field names replace those spaces with
/// underscores.
/// </summary>
public sealed class SRInput
{
    const string _tsInternal = "1.2.1-Unity4";
    
    /// <summary>
    /// The private constructor stops instances from being created, so the class is used only
    /// through its static members.
    /// </summary>
    private SRInput() { }
    
    /// <summary>Gets the input axis named "Horizontal".</summary>
    public static readonly InputAxis Horizontal = new InputAxis("Horizontal");
    /// <summary>Gets the input axis named "Vertical".</summary>
    public static readonly InputAxis Vertical = new InputAxis("Vertical");
    /// <summary>Gets the input axis named "Fire1".</summary>
    public static readonly InputAxis Fire1 = new InputAxis("Fire1");
    /// <summary>Gets the input axis named "Fire2".</summary>
    public static readonly InputAxis Fire2 = new InputAxis("Fire2");
    /// <summary>Gets the input axis named "Fire3".</summary>
    public static readonly InputAxis Fire3 = new InputAxis("Fire3");
    /// <summary>Gets the input axis named "Jump".</summary>
    public static readonly InputAxis Jump = new InputAxis("Jump");
    /// <summary>Gets the input axis named "Mouse X".</summary>
    public static readonly InputAxis Mouse_X = new InputAxis("Mouse X");
    /// <summary>Gets the input axis named "Mouse Y".</summary>
    public static readonly InputAxis Mouse_Y = new InputAxis("Mouse Y");
    /// <summary>Gets the input axis named "Mouse ScrollWheel".</summary>
    public static readonly InputAxis Mouse_ScrollWheel = new InputAxis("Mouse ScrollWheel");
    /// <summary>Gets the input axis named "Submit".</summary>
    public static readonly InputAxis Submit = new InputAxis("Submit");
    /// <summary>Gets the input axis named "Cancel".</summary>
    public static readonly InputAxis Cancel = new InputAxis("Cancel");
    /// <summary>Gets the input axis named "LeftVertical".</summary>
    public static readonly InputAxis LeftVertical = new InputAxis("LeftVertical");
    /// <summary>Gets the input axis named "LeftHorizontal".</summary>
    public static readonly InputAxis LeftHorizontal = new InputAxis("LeftHorizontal");
    /// <summary>Gets the input axis named "TX".</summary>
    public static readonly InputAxis TX = new InputAxis("TX");
    /// <summary>Gets the input axis named "TY".</summary>
    public static readonly InputAxis TY = new InputAxis("TY");
}
#endregion


#region TypeSafe.SRLayerMask.cs
/// <summary>
/// Each mask is the single bit 1 &lt;&lt; layer index of the matching layer in SRLayers. For
/// example, Vehicle is layer 8, so its mask is 1 &lt;&lt; 8 = 256, and Water is layer 4, giving 16.
/// Masks for several layers are combined with bitwise OR, such as Vehicle | Wheel = 768. A mask
/// must be changed together with its layer's index, or raycasts and collision filters will select a
/// different layer than the name suggests.
/// </summary>
public sealed class SRLayerMask
{
    const string _tsInternal = "1.2.1-Unity4";
    
    /// <summary>
    /// The private constructor stops instances from being created, because the members are
    /// compile-time constants.
    /// </summary>
    private SRLayerMask() { }
    
    /// <summary>Gets the integer value "2147483647".</summary>
    public const int All = 2147483647;
    /// <summary>Gets the integer value "0".</summary>
    public const int None = 0;
    /// <summary>Gets the integer value "1".</summary>
    public const int Default = 1;
    /// <summary>Gets the integer value "2".</summary>
    public const int TransparentFX = 2;
    /// <summary>Gets the integer value "4".</summary>
    public const int Ignore_Raycast = 4;
    /// <summary>Gets the integer value "16".</summary>
    public const int Water = 16;
    /// <summary>Gets the integer value "32".</summary>
    public const int UI = 32;
    /// <summary>Gets the integer value "256".</summary>
    public const int Vehicle = 256;
    /// <summary>Gets the integer value "512".</summary>
    public const int Wheel = 512;
    /// <summary>Gets the integer value "1024".</summary>
    public const int Ground = 1024;
    /// <summary>Gets the integer value "2048".</summary>
    public const int Shodow = 2048;
    /// <summary>Gets the integer value "4096".</summary>
    public const int Item = 4096;
    /// <summary>Gets the integer value "8192".</summary>
    public const int TrafficPoint = 8192;
    /// <summary>Gets the integer value "16384".</summary>
    public const int SmallItem = 16384;
    /// <summary>Gets the integer value "32768".</summary>
    public const int Build = 32768;
    /// <summary>Gets the integer value "65536".</summary>
    public const int Trigger = 65536;
    /// <summary>Gets the integer value "131072".</summary>
    public const int CarCreatTrigger = 131072;
    /// <summary>Gets the integer value "262144".</summary>
    public const int NpcCar = 262144;
}
#endregion


#region TypeSafe.SRLayers.cs
/// <summary>
/// This class maps each named layer to its index, which is the value Unity's gameObject.layer and
/// layer-based APIs expect. Use SRLayerMask where a bit mask is required.
/// </summary>
public sealed class SRLayers
{
    const string _tsInternal = "1.2.1-Unity4";
    
    /// <summary>
    /// The private constructor stops instances from being created, so the layers are reached only
    /// through the static properties.
    /// </summary>
    private SRLayers() { }
    
    /// <summary>
    /// The position of each entry in this list is what the properties below read, and it differs
    /// from the layer index because indices 3, 6 and 7 have no entry. Water is the fourth entry, at
    /// position 3, but holds layer index 4. Inserting, removing or reordering an entry shifts every
    /// later property onto the wrong layer, so each getter's position must be updated to match.
    /// </summary>
    private static IList<Layer> __all = new ReadOnlyCollection<Layer>(new Layer[] {
        new Layer("Default", 0),
        new Layer("TransparentFX", 1),
        new Layer("Ignore Raycast", 2),
        new Layer("Water", 4),
        new Layer("UI", 5),
        new Layer("Vehicle", 8),
        new Layer("Wheel", 9),
        new Layer("Ground", 10),
        new Layer("Shodow", 11),
        new Layer("Item", 12),
        new Layer("TrafficPoint", 13),
        new Layer("SmallItem", 14),
        new Layer("Build", 15),
        new Layer("Trigger", 16),
        new Layer("CarCreatTrigger", 17),
        new Layer("NpcCar", 18),
    });
    
    /// <summary>Gets the layer at index "0" named "Default".</summary>
    public static Layer Default { get { return __all[0]; } }
    /// <summary>Gets the layer at index "1" named "TransparentFX".</summary>
    public static Layer TransparentFX { get { return __all[1]; } }
    /// <summary>Gets the layer at index "2" named "Ignore Raycast".</summary>
    public static Layer Ignore_Raycast { get { return __all[2]; } }
    /// <summary>Gets the layer at index "4" named "Water".</summary>
    public static Layer Water { get { return __all[3]; } }
    /// <summary>Gets the layer at index "5" named "UI".</summary>
    public static Layer UI { get { return __all[4]; } }
    /// <summary>Gets the layer at index "8" named "Vehicle".</summary>
    public static Layer Vehicle { get { return __all[5]; } }
    /// <summary>Gets the layer at index "9" named "Wheel".</summary>
    public static Layer Wheel { get { return __all[6]; } }
    /// <summary>Gets the layer at index "10" named "Ground".</summary>
    public static Layer Ground { get { return __all[7]; } }
    /// <summary>Gets the layer at index "11" named "Shodow".</summary>
    public static Layer Shodow { get { return __all[8]; } }
    /// <summary>Gets the layer at index "12" named "Item".</summary>
    public static Layer Item { get { return __all[9]; } }
    /// <summary>Gets the layer at index "13" named "TrafficPoint".</summary>
    public static Layer TrafficPoint { get { return __all[10]; } }
    /// <summary>Gets the layer at index "14" named "SmallItem".</summary>
    public static Layer SmallItem { get { return __all[11]; } }
    /// <summary>Gets the layer at index "15" named "Build".</summary>
    public static Layer Build { get { return __all[12]; } }
    /// <summary>Gets the layer at index "16" named "Trigger".</summary>
    public static Layer Trigger { get { return __all[13]; } }
    /// <summary>Gets the layer at index "17" named "CarCreatTrigger".</summary>
    public static Layer CarCreatTrigger { get { return __all[14]; } }
    /// <summary>Gets the layer at index "18" named "NpcCar".</summary>
    public static Layer NpcCar { get { return __all[15]; } }
    
    /// <summary>
    /// Because the list is wrapped in a ReadOnlyCollection, callers cannot add, remove or replace
    /// entries through it. This keeps the positions the properties rely on stable at runtime. The
    /// list holds only the named layers, so iterating it never visits the unused indices.
    /// </summary>
    public static IList<Layer> All { get { return __all; } }
}
#endregion
