/// ***********************************************
///
/// FILE NAME   : Enum.cs
///
/// <summary>
/// Kinds shared by the game's scripts
/// </summary>
///
/// ************************************************
namespace Enum
{
    /// <summary> Library tabs </summary>
    public enum LIBRARY { SWORD, JEWEL, MONSTER }

    /// <summary> Sound clips, named after their files in Resources/Sound </summary>
    public enum SOUND { BUTTON }
}
