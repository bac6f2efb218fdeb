/*
 * A list view row that also carries a size, a position, a description and a RubType value, each
 * stored as given with no checks.
 */
using System.Windows.Forms;
using static SSCO.Core.RubbishCleaner;
 
namespace CleanupListItems
{
	internal class CleanupListItem : ListViewItem
	{
		private long size = 0L;

		private long position = 0L;

		/// <summary>
		/// Stays null until Description is set; the row's shown text is separate and is not built
		/// from it.
		/// </summary>
		private string description = null;

		private RubType rubbishType = default(RubType);

		public long Size
		{
			get
			{
				long e = this.size;
				return e;
			}
			set
			{
				this.size = value;
			}
		}

		public long Position
		{
			get
			{
				long e = this.position;
				return e;
			}
			set
			{
				this.position = value;
			}
		}

		public string Description
		{
			get
			{
				string e = this.description;
				return e;
			}
			set
			{
				this.description = value;
			}
		}

		public RubType RubbishType
		{
			get
			{
				RubType e = this.rubbishType;
				return e;
			}
			set
			{
				this.rubbishType = value;
			}
		}
	}
}
