/*
 * An empty class whose only member is a constructor that does nothing.
 */
namespace SeltaTro.Data
{
	public class CriteriaOperator
	{
		public CriteriaOperator()
		{
		}
	}
}
