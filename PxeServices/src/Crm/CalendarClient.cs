/*
 * Thin WCF proxy for the calendar service that forwards its one call unchanged over the ClientBase
 * channel. With no class interface generated, COM callers see it only as ICalendar.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PxeServices.Crm;
using PxeServices;

namespace PxeServices.Crm
{
	[ComDefaultInterface(typeof(ICalendar))]
	[ClassInterface(ClassInterfaceType.None)]
	public class CalendarClient : ClientBase<ICalendar>, ICalendar
	{
		/// <summary>
		/// The constructor is internal, so only this assembly can create it, with a binding and
		/// .svc address supplied by TorveRio.
		/// </summary>
		internal CalendarClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

		public AppointmentList GetEmployeeAppointments(DateTime StartDt, DateTime EndDt, Boolean IncludeDeleted)
		{
			return Channel.GetEmployeeAppointments(StartDt, EndDt, IncludeDeleted);
		}
	}
}
