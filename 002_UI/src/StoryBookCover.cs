/*
 * Holds the localized title text reference of a story book cover.
 */
using UnityEngine;

public class StoryBookCover : MonoBehaviour
{
	public LocalizedText TitleText;
}
