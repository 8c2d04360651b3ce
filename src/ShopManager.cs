/*
 * Declares a shop manager that adds nothing to MenuScrollList and uses its behaviour unchanged.
 */
using UnityEngine;

public class ShopManager : MenuScrollList
{
}
