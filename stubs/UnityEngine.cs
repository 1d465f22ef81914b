// STAND-IN: a plain stand-in for the Unity engine, not the engine itself. It has no frames, no
// drawing and no sound, and only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary> Clone the component's GameObject with its components and children; return the clone's matching component </summary>
        public static Object Instantiate( Object original )
        {
            // Only a component may be passed here. Unity also accepts a GameObject, but this
            // stub's cast throws for one.
            Component cOriginal = (Component)original;
            GameObject objClone = Clone( cOriginal.gameObject );
            objClone.name += "(Clone)";
            return objClone.m_lstComponent[ cOriginal.gameObject.m_lstComponent.IndexOf( cOriginal ) ];
        }

        static GameObject Clone( GameObject objSource )
        {
            GameObject objClone = new GameObject( objSource.name );
            foreach( Component cSource in objSource.m_lstComponent.Skip( 1 ) )
            {
                // This is a shallow field copy. Unlike Unity, references into the source hierarchy
                // are not remapped to the clone, and Awake is not sent.
                Component cClone = (Component)cSource.MemberwiseClone();
                cClone.gameObject = objClone;
                objClone.m_lstComponent.Add( cClone );
            }
            objClone.transform.localPosition = objSource.transform.localPosition;
            objClone.transform.localScale = objSource.transform.localScale;
            for( int iIndex = 0; iIndex < objSource.transform.childCount; iIndex++ )
            {
                Clone( objSource.transform.GetChild( iIndex ).gameObject ).transform.parent = objClone.transform;
            }
            objClone.SetActive( objSource.activeSelf );
            return objClone;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_lstComponent = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject( string name )
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// This only sets the flag; Unity would also send OnEnable or OnDisable.
        /// </summary>
        public void SetActive( bool value ) { activeSelf = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }

        /// <summary> Add a component and send it Awake, as the engine does </summary>
        public Component AddComponent( Type type )
        {
            Component cComponent = (Component)Activator.CreateInstance( type );
            cComponent.gameObject = this;
            m_lstComponent.Add( cComponent );
            type.GetMethod( "Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( cComponent, null );
            return cComponent;
        }

        public T GetComponent<T>() where T : Component { return m_lstComponent.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        Transform m_Parent;
        List<Transform> m_lstChild = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3( 1, 1, 1 );

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                // The local position is kept as it is, whereas Unity keeps the world position when
                // the parent changes.
                m_Parent?.m_lstChild.Remove( this );
                m_Parent = value;
                m_Parent?.m_lstChild.Add( this );
            }
        }

        public int childCount { get { return m_lstChild.Count; } }

        public Transform GetChild( int index ) { return m_lstChild[ index ]; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() { return string.Format( CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z ); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute( string header ) { }
    }

    public class TextAsset : Object { public string text; }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing is heard, and isPlaying stays true until the next Play. In Unity it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public static class Resources
    {
        /// <summary> The file Resources/path.* beside the program, or null where there is none </summary>
        public static T Load<T>( string path ) where T : Object, new()
        {
            string strDir = Path.Combine( AppContext.BaseDirectory, "Resources", Path.GetDirectoryName( path ) );
            string strFile = Directory.Exists( strDir ) ? Directory.GetFiles( strDir, Path.GetFileName( path ) + ".*" ).FirstOrDefault() : null;
            if( strFile == null ) return null;
            T asset = new T { name = Path.GetFileNameWithoutExtension( strFile ) };
            if( asset is TextAsset textAsset ) textAsset.text = File.ReadAllText( strFile );
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, while Unity saves them to disk.
        /// </summary>
        static Dictionary<string, int> m_dicInt = new Dictionary<string, int>();

        public static int GetInt( string key ) { return m_dicInt.TryGetValue( key, out int iValue ) ? iValue : 0; }

        public static void SetInt( string key, int value ) { m_dicInt[ key ] = value; }
    }
}
