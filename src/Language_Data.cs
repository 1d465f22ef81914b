using System.Collections.Generic;

/// ***********************************************
///
/// FILE NAME   : Language_Data.cs
///
/// <summary>
/// GUI texts by ID, from Resources/Table/Language_GUI
/// </summary>
///
/// ************************************************
public class Language_Data
{
    /// <summary> Language GUI table: ID, Text </summary>
    static List<string[]> m_lstLanguage_GUI = Table_Data.Req_Load_Table( "Table/Language_GUI" );

    /// <summary>
    /// Request the GUI text of an ID; an ID that the table lacks is shown as it is
    /// </summary>
    public static string Req_Get_Language_GUI( string strID )
    {
        string[] arrRow = m_lstLanguage_GUI.Find( arrItem => arrItem[ 0 ] == strID );
        return arrRow == null ? strID : arrRow[ 1 ];
    }
}
