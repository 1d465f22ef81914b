using UnityEngine;
using Enum;

/// ***********************************************
///
/// FILE NAME   : ObjectView_Ctrl.cs
///
/// <summary>
/// Shows the image of one Library entry
/// </summary>
///
/// ************************************************
public class ObjectView_Ctrl : MonoBehaviour
{
    /// <summary> Entry image </summary>
    public UITexture m_texObject;

    /// <summary>
    /// Request Activate ObjectView Ctrl
    /// </summary>
    public void Req_Activate_Ctrl( string strImagPath, LIBRARY LibKind )
    {
        m_texObject.mainTexture = Resources.Load<Texture>( strImagPath );
        this.gameObject.SetActive( true );
    }
    /// <summary>
    /// Request Deactivate ObjectView Ctrl
    /// </summary>
    public void Req_Deactivate_Ctrl()
    {
        this.gameObject.SetActive( false );
    }
}
