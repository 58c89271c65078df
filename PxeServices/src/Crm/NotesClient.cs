/*
 * WCF proxy for reminders, note search and note insertion. Each method forwards to the ClientBase
 * channel, and the int that the insert calls return comes back from the service unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Crm;
using PxeServices;

namespace PxeServices.Crm
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INotes))]
	public class NotesClient : ClientBase<INotes>, INotes
	{
		internal NotesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public EmployeeReminderList GetEmployeeReminders(int entityID, DateTime toDate)
		{
			return Channel.GetEmployeeReminders(entityID, toDate);
		}

		public NoteSearchResultList SimpleSearch(int entityID, string searchKey)
		{
			return Channel.SimpleSearch(entityID, searchKey);
		}

		public int InsertNote(int entityID, int profileID, int refID, int refIDType, Note note)
		{
			return Channel.InsertNote(entityID, profileID, refID, refIDType, note);
		}

		/// <summary>
		/// Same arguments as InsertNote plus EmployeeIDs, which is serialized as given; there is no
		/// check for null or an empty list here.
		/// </summary>
		public int InsertNoteWIDs(int entityID, int profileID, int refID, int refIDType, Note note, List<int> EmployeeIDs)
		{
			return Channel.InsertNoteWIDs(entityID, profileID, refID, refIDType, note, EmployeeIDs);
		}
	}
}
