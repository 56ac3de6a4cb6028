/*
 * Turns a server response into a list of A/B test definitions. parse reads the array under the
 * "result" key and hands each entry to parseDef. parseDef builds the entry's conditions through
 * ConditionFactory and its variant through VariantFactory, passing along the GameObject given to
 * the constructor. Any exception while parsing is logged, and the caller then gets null instead of
 * a partial list.
 */
using FendeNor.MatchEngine.Libs.SimpleJSON;
using FendeNor.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace net.fendenor.peakab
{
    class PeakABException : Exception
    {
        public PeakABException (string str)
            : base (str)
        {
        }
    }

    public class PeakABParser
    {
        /// <summary>
        /// Stored only so it can be handed to VariantFactory for every variant that is built.
        /// </summary>
        GameObject _bridge;

        public PeakABParser (GameObject bridge)
        {
            _bridge = bridge;
        }

        public List<ABTestDefinition> parse (string serverResponse)
        {
            try {
                JSONArray parsedItems = JSON.Parse (serverResponse) ["result"].AsArray;
                List<ABTestDefinition> definitions = new List<ABTestDefinition> (parsedItems.Count);

                foreach (JSONNode item in parsedItems) {
                    ABTestDefinition parsedItem = parseDef (item);
                    // Entries for which parseDef yields null are left out, so the returned list
                    // can be shorter than the response array.
                    if (parsedItem != null) {
                        definitions.Add (parsedItem);
                    }
                }

                return definitions;
            } catch (Exception ex) {
                LogManager.Error (LogTags.AB_TESTING, "PeakABParser > Can not parse Peak AB Response:{0}", ex);
                return null;
            }
        }

        ABTestDefinition parseDef (JSONNode item)
        {       
            ABTestDefinition definition = new ABTestDefinition ();

            // Parse conditions part of the json and add into definition.
            // Null check is just for ensuring integrity.
            JSONArray conditionArray = item ["conditions"].AsArray;
            if (conditionArray != null) {
                // Conditions for which the factory returns null are skipped, so Conditions holds
                // only the ones that were created.
                List<ICondition> conditions = new List<ICondition> (10);
                foreach (JSONNode conditionNode in conditionArray) {
                    string name = conditionNode ["condition_name"];
                    string value = conditionNode ["condition_value"];
                    ICondition condition = ConditionFactory.Create (name, value);
                    if (condition != null) {
                        conditions.Add (condition);
                    }
                }

                definition.Conditions = conditions;
            }

            // Parse variant part of the json and add into definition
            JSONNode variant = item ["variant"];
            if (variant != null) {
                JSONNode variantId = variant ["variant_id"];
                JSONNode fileUrl = variant ["file_url"];
                // The raw variant_id and file_url nodes are passed on unchanged; VariantFactory
                // decides what to make of them.
                definition.Variant = VariantFactory.CreateVariant (_bridge, variantId, fileUrl);
            }

            return definition;
        }
    }
}
