/*
 * Checks pipe-network entities for connections that are not tied into the network and reports them
 * twice. One aggregated message goes through the message logger and carries all their DbIds. Each
 * entity also gets its own error in the Gewerk's validation messages. Entities in the Messebene or
 * inside the Planungsgrenze are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Model.MessageLogger;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using System.Xml.Linq;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
	public partial class FindRohrnetzEntitiesWithoutConnectionsValidationRule
	{
		private readonly IMessageLoggerService _messageLogger;

		public FindRohrnetzEntitiesWithoutConnectionsValidationRule(IMessageLoggerService messageLogger)
		{
			_messageLogger = messageLogger;
		}

		public void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
		{
			// Keeps only RohrnetzEntity objects outside Messebene and Planungsgrenze; other
			// CadEntity types are dropped without any message.
			var rohrnetzEntities = zuPrüfendeEntities
													.Where(e => e is RohrnetzEntity)
													.Cast<RohrnetzEntity>()
													.Where(e => e.IsInMessenebene == false && e.IsInPlanungsgrenze == false);

			// An entity is flagged if any connection lacks a BeschreiberAnschlusspunkt or that
			// point has no RohrnetzConnection. It is also flagged if GetAllConnections returns
			// fewer or more items than ConnectionCount, so ConnectionCount 3 with two fully
			// connected connections is still flagged. The query is deferred and is evaluated anew
			// by each of the two consumers below.
			var rohrnetzEntitiesWithMissingConnections = rohrnetzEntities
															.Select(entity => new { Entity = entity, Connections = entity.GetAllConnections() })
															.Where(b => b.Connections.Any(connection => (connection.BeschreiberAnschlusspunkt == null || connection.BeschreiberAnschlusspunkt.RohrnetzConnection == null)) || (b.Connections.Count()) != b.Entity.ConnectionCount )
															.Select(b => b.Entity);

			// The aggregated logger message is generated before the per-entity errors are written.
			GenerateRohrnetzEntitiesError(rohrnetzEntitiesWithMissingConnections);

			foreach (var entity in rohrnetzEntitiesWithMissingConnections)
			{
				// Passes the DbId and the entity itself, so each message refers to one flagged
				// entity.
				zuPrüfendesGewerk.ValidationMessagesViewModel.LogError(Messages.Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRuleMessage, entity.DbId, entity);
			}
		}

		private void GenerateRohrnetzEntitiesError(IEnumerable<RohrnetzEntity> rohrnetzEntities)
		{
			// The text for T1 is loaded from the resources under the property's name, while Ref
			// receives the property's value.
			string message = Messages.ResourceManager.GetString(nameof(Messages.Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRule));

			// The lambda ignores its xml argument and builds a fixed entities element: message
			// number, type I, a category, and Rex/Lex pairs in which only DWG and RN are 1 and all
			// detail and label columns are 0.
			_messageLogger.GenerateMessage(rohrnetzEntities.Select(entity => entity.DbId), xml =>
				new XElement(HaustechnikMessageElementNames.Entities, new XAttribute(HaustechnikMessageAttributeNames.Vers, GeneralMessageVersions.Version2),
					new XAttribute(HaustechnikMessageAttributeNames.No, "Info-I-Rohrnetz-0114"),
					new XAttribute(HaustechnikMessageAttributeNames.Ref, Messages.Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRule),
					new XAttribute(HaustechnikMessageAttributeNames.Typ, "I"),//Typ
					new XAttribute(HaustechnikMessageAttributeNames.Cat, "Zeichnungsprüfung"),//Kategorie
					new XAttribute(HaustechnikMessageAttributeNames.T1, message),
					new XAttribute(HaustechnikMessageAttributeNames.T2, String.Empty),
					new XAttribute(HaustechnikMessageAttributeNames.Rex1, "1"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex1, "DWG"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex2, "1"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex2, "RN"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex3, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex3, "Detail"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex4, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex4, "Beschriftung"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex5, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex5, "Detail2"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex6, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex6, "Detail3"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex7, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex7, "Detail4"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex8, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex8, "Detail5"),
					new XAttribute(HaustechnikMessageAttributeNames.Rex9, "0"),
					new XAttribute(HaustechnikMessageAttributeNames.Lex9, "Detail6")));
		}
	}
}
