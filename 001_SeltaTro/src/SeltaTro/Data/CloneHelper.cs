/*
 * Copies public property values by name from one object to another through reflection, and creates
 * objects by matching a constructor to argument types. CloneObject walks the source's public
 * instance properties and skips any marked NonPersistent or missing on the destination. It then
 * either recurses into the destination's existing nested object or assigns the value through
 * SetProperty. GetProperty and SetProperty pair up so that a TimeSpan travels as a number of
 * seconds.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace SeltaTro.Data
{
	public class CloneHelper
	{
		public static object CreateInstance( Type t, params object[] args )
		{
			// The lookup uses each argument's exact runtime type; with no arguments the
			// parameterless constructor is found.
			Type[] types = new Type[args.Length];
			for ( int i = 0; i < args.Length; i++ )
				types[i] = args[i] == null ? null : args[i].GetType();

			ConstructorInfo ci = t.GetConstructor( types );
			if ( ci == null )
				throw new DBException( string.Format( "Matching constructor not found in type '{0}'", t.Name ) );
			return ci.Invoke( args );
		}

		/// <summary>
		/// Clone data object (copy properties to another object)
		/// </summary>
		/// <param name="Source">Source object</param>
		/// <param name="Destination">Destiantion object</param>
		public static void CloneObject( object Source, object Destination )
		{
			foreach ( PropertyInfo pi in Source.GetType().GetProperties( BindingFlags.Instance | BindingFlags.Public ) )
			{
				// Each property is copied in its own try, so a failure is traced and the remaining
				// properties are still copied.
				try
				{
					if ( Attribute.IsDefined( pi, typeof( NonPersistent ) ) )
						continue;
					PropertyInfo p = Destination.GetType().GetProperty( pi.Name );
					if ( p == null )
						continue;
					if ( Attribute.IsDefined( p, typeof( NonPersistent ) ) )
						continue;
					Object value = GetProperty( Source, pi );
					// Class-typed properties, strings excluded, are copied member by member into
					// the destination's existing instance when there is one, else assigned.
					object v = p.PropertyType.IsClass && p.PropertyType != typeof( string ) ? GetProperty( Destination, p ) : null;
					if ( v != null && value != null )
					{
						CloneObject( value, v );
					}
					else
						SetProperty( Destination, p, value );
				}
				catch ( Exception ex )
				{
					Trace.WriteLine( ex.Message );
				}
			}
		}

		public static T CloneObject<T>( object Source )
		{
			T obj = (T)CreateInstance( typeof( T ), new object[0] );
			CloneObject( Source, obj );
			return obj;
		}

		protected static object GetProperty( object Source, PropertyInfo pi )
		{
			if ( pi == null )
				return null;
			if ( pi.PropertyType == typeof( TimeSpan ) )
			{
				TimeSpan ts = (TimeSpan)pi.GetValue( Source, null );
				// A TimeSpan of 00:01:30 is read as 90.0 seconds; SetProperty turns it back with
				// FromSeconds.
				return ts.TotalSeconds;
			}
			
			
			return pi.GetValue( Source, null );
		}

		protected static void SetProperty( object Destination, PropertyInfo pi, object Value )
		{
			// A null value is never assigned, so the destination keeps its current value.
			if ( Value == null )
				return;
			// Can write to destination?
			if(pi != null)
			{
				if ( pi.PropertyType == typeof( TimeSpan ) )
				{
					double f = Convert.ToDouble( Value );
					TimeSpan ts = TimeSpan.FromSeconds( f );
					pi.SetValue( Destination, ts, null );
					return;
				}
				
				 pi.SetValue( Destination, Convert.ChangeType( Value, pi.PropertyType ), null );
				
				
			}
		}

	}

}
