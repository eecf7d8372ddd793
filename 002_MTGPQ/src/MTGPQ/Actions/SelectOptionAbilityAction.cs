/*
 * Sets a selection tag on every Tags component reachable from the targets: targeted cards,
 * supports, creatures, and the battlefield creature that shares a targeted creature's static ID
 * when it is a different card object. Both option tags are removed first. Then only the tag
 * matching SelectedOption 1 or 2 is added, so any other value leaves both cleared.
 */
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace MTGPQ.Actions
{
    [ActionResolver(ActionType.SelectOption)]

    public class SelectOptionAbilityAction : ActionBase
    {
        public override IEnumerator DoResolve(AbilityEventData pAbilityEventData, ActionData pActionData, TargetGroup pTargetGroup, ActionContext pActionContext)
        {
            
            List<Tags> lTags = new List<Tags>();

            foreach(var card in pTargetGroup.Cards)
            {
                Tags tag = card.GetComponent<Tags>();
                if (tag != null)
                {
                    lTags.Add(tag);
                }
            }
            
            foreach(var support in pTargetGroup.Supports)
            {
                Tags tag = support.GetComponent<Tags>();
                if (tag != null)
                {
                    lTags.Add(tag);
                }
            }

            
            foreach(var creature in pTargetGroup.Creatures)
            {
                Tags tag = creature.GetComponent<Tags>();
                if (tag != null)
                {   
                    lTags.Add(tag);
                }

                // The matching card is looked up on its controller's battlefield. When the card
                // has no controller, the source controller's battlefield is searched instead.
                Card adjustedCreature = null;
                if(creature.Card.Controller != null)
                {
                    adjustedCreature = creature.Card.Controller.Player.Battlefield.Creatures.FindCardByStaticID(creature.Card.StaticID);
                }
                else
                {
                    adjustedCreature = pAbilityEventData.SourceController.Player.Battlefield.Creatures.FindCardByStaticID(creature.Card.StaticID);
                }
                
                // Skipped when the lookup returns the targeted card itself, so its Tags component
                // is not added to the list a second time.
                if(adjustedCreature != null && adjustedCreature != creature.Card)
                {
                    tag = adjustedCreature.GetComponent<Tags>();
                    if(tag != null)
                    {
                        lTags.Add(tag);
                    }    
                }
            }

            // Both tags are cleared before one is set, so the two options never coexist on a
            // tagged object after this action.
            RemoveTags(lTags,"SelectOption1");
            RemoveTags(lTags,"SelectOption2");

            if (pAbilityEventData.SelectedOption == 1)
            {
                AddTags(lTags, "SelectOption1");
            }else if (pAbilityEventData.SelectedOption == 2)
            {   
                AddTags(lTags, "SelectOption2");
            }


            yield break;
        }

        protected void RemoveTags(List<Tags> lTags, String sTag)
        {
            foreach(Tags tag in lTags)
            {
                tag.Remove(sTag);
            }
        }

        protected void AddTags(List<Tags> lTags, String sTag)
        {
            foreach(Tags tag in lTags)
            {
                tag.Add(sTag);
            }
        }
    }
}
