/*
 * Builds the Library scene by hand and then drives it from standard input. Build_Scene makes a
 * scroll, view, grid and template row for each of Sword, Jewel and Monster, plus an inactive
 * object view and a sound object. It then sets every public field declared on Library_Ctrl by
 * name, either from those prepared objects or from a new child that carries a component of the
 * field's type, and only then calls Initialize. Main reads lines until input ends, stores unlock
 * counts or invokes a Library_Ctrl method by reflection, and after each call prints the active
 * hierarchy and any sound that call started.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// ***********************************************
///
/// FILE NAME   : Program.cs
///
/// <summary>
/// The start: does the engine's and the scene's part. It builds the Library scene, then reads
/// lines from standard input and sends them to Library_Ctrl as NGUI's buttons and the game would.
/// </summary>
///
/// ************************************************
public class Program
{
    /// <summary>
    /// Build the scene, fill Library_Ctrl's fields by name and call Initialize
    /// </summary>
    public static Library_Ctrl Build_Scene()
    {
        GameObject objLibrary = new GameObject( "Library" );
        Library_Ctrl cLibrary = objLibrary.AddComponent<Library_Ctrl>();
        Dictionary<string, object> dicField = new Dictionary<string, object>();
        foreach( string strKind in new[] { "Sword", "Jewel", "Monster" } )
        {
            GameObject objScroll = Add_Child( objLibrary, strKind + "_Scroll" );
            GameObject objView = Add_Child( objScroll, strKind + "_View" );
            objView.AddComponent<UIPanel>();
            GameObject objGrid = Add_Child( objView, strKind + "_Grid" );
            GameObject objItem = Add_Child( objGrid, strKind + "_Item" );
            // Jewel rows get one slot and the others get three. Library_ScrollItem.Req_UnLock
            // takes the child count as slots per row, so Sword row r shows entry r*3+slot.
            for( int iSlot = 0; iSlot < ( strKind == "Jewel" ? 1 : 3 ); iSlot++ ) Add_Child( objItem, "Slot" + iSlot );
            dicField[ "m_Lib_" + strKind + "_Scroll" ] = objScroll;
            dicField[ "m_Lib_" + strKind + "_Scroll_View" ] = objView;
            dicField[ "m_Lib_" + strKind + "_Scroll_Grid" ] = objGrid;
            // These keys must match Library_Ctrl's field names exactly, or the loop below gives
            // that field a fresh child instead.
            dicField[ "m_Lib_" + strKind + "_ScrollItem" ] = objItem.AddComponent<Library_ScrollItem>();
        }
        GameObject objObjectView = new GameObject( "ObjectView" );
        ObjectView_Ctrl cObjectView = objObjectView.AddComponent<ObjectView_Ctrl>();
        cObjectView.m_texObject = Add_Child( objObjectView, "Object" ).AddComponent<UITexture>();
        // The view starts inactive, so Print_Shown skips it until
        // ObjectView_Ctrl.Req_Activate_Ctrl turns it on.
        objObjectView.SetActive( false );
        dicField[ "m_cObjectView_Ctrl" ] = cObjectView;

        GameObject objSound = new GameObject( "Sound" );
        // AddComponent sends Awake, which sets Sound_Manager.instance; Main reads that instance.
        objSound.AddComponent<Sound_Manager>().m_AudioSource = objSound.AddComponent<AudioSource>();

        foreach( FieldInfo field in typeof( Library_Ctrl ).GetFields( BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ) )
        {
            // The fallback makes a child named after the field and adds the field's type to it. A
            // GameObject-typed field that is missing from dicField cannot be made this way.
            field.SetValue( cLibrary, dicField.TryGetValue( field.Name, out object value ) ? value : Add_Child( objLibrary, field.Name ).AddComponent( field.FieldType ) );
        }
        // Initialize runs only after every field has been filled.
        cLibrary.Initialize();
        return cLibrary;
    }

    static GameObject Add_Child( GameObject objParent, string strName )
    {
        GameObject objChild = new GameObject( strName );
        objChild.transform.parent = objParent.transform;
        return objChild;
    }

    /// <summary>
    /// Read lines: "unlock KIND COUNT", or a public method of Library_Ctrl with its arguments separated by ','
    /// </summary>
    public static void Main()
    {
        Library_Ctrl cLibrary = Build_Scene();
        AudioSource audioSource = Sound_Manager.instance.m_AudioSource;
        string strLine;
        while( ( strLine = Console.ReadLine() ) != null )
        {
            // The line splits into at most two parts, the command and the rest: "unlock SWORD 5"
            // gives "unlock" and "SWORD 5".
            string[] arrWord = strLine.Trim().Split( ' ', 2 );
            if( arrWord[ 0 ].Length == 0 ) continue;
            if( arrWord[ 0 ] == "unlock" )
            {
                string[] arrUnLock = arrWord[ 1 ].Split( ' ' );
                // Library_ScrollItem builds its key from the enum name, so the kind must be
                // written like SWORD. The count only takes effect at the next Req_UnLock.
                PlayerPrefs.SetInt( "LIB_" + arrUnLock[ 0 ], int.Parse( arrUnLock[ 1 ] ) );
                continue;
            }
            MethodInfo method = typeof( Library_Ctrl ).GetMethod( arrWord[ 0 ] );
            string[] arrArg = arrWord.Length > 1 ? arrWord[ 1 ].Split( ',' ) : new string[ 0 ];
            // Arguments match parameters by position, and extra arguments are ignored. For
            // example, "Req_Set_JewelInfo 3, Damage 45" gives the int 3 and the string "Damage 45"
            // after trimming.
            object[] arrValue = method.GetParameters().Select( ( param, iIndex ) => To_Value( arrArg[ iIndex ].Trim(), param.ParameterType ) ).ToArray();
            // Clearing the clip first means a sound is reported below only if this call played
            // one.
            audioSource.clip = null;
            method.Invoke( cLibrary, arrValue );

            Console.WriteLine( "> " + strLine.Trim() );
            Print_Shown( cLibrary.gameObject, "  " );
            Print_Shown( cLibrary.m_cObjectView_Ctrl.gameObject, "  " );
            if( audioSource.clip != null && audioSource.isPlaying ) Console.WriteLine( "  Sound: " + audioSource.clip.name );
        }
    }

    static object To_Value( string strArg, Type type )
    {
        // Enums parse by member name, such as MONSTER. Other types parse with the invariant
        // culture, so "12.5" reads as 12.5 in any locale.
        return type.IsEnum ? System.Enum.Parse( type, strArg ) : Convert.ChangeType( strArg, type, CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Print an active GameObject and its active children, with label text, texture name and panel position
    /// </summary>
    static void Print_Shown( GameObject obj, string strIndent )
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if( !obj.activeSelf ) return;
        string strShown = strIndent + obj.name;
        UILabel lbLabel = obj.GetComponent<UILabel>();
        if( lbLabel?.text != null ) strShown += ": " + lbLabel.text.Replace( "\n", " | " );
        UITexture texTexture = obj.GetComponent<UITexture>();
        if( texTexture?.mainTexture != null ) strShown += " [" + texTexture.mainTexture.name + "]";
        // The panel's position is printed so that scroll resets are visible.
        if( obj.GetComponent<UIPanel>() != null ) strShown += " at " + obj.transform.localPosition;
        Console.WriteLine( strShown );
        for( int iIndex = 0; iIndex < obj.transform.childCount; iIndex++ )
        {
            Print_Shown( obj.transform.GetChild( iIndex ).gameObject, strIndent + "  " );
        }
    }
}
