/*
 * Declares a three-state horizontal move value: stopped, left or right.
 */
using UnityEngine;

enum ButtonMove{ stop, left, right}
