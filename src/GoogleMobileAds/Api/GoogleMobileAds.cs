namespace GoogleMobileAds.Api
{
    // Constants used to indicate how to position a banner ad.
    public enum AdPosition
    {
        //! Indicates that the ad should be positioned at the top of the screen.
        Top,

        //! Indicates that the ad should be positioned at the bottom of the screen.
        Bottom,

        //! Indicates that the ad should be positioned at the top-left of the screen.
        TopLeft,

        //! Indicates that the ad should be positioned at the top-right of the screen.
        TopRight,

        //! Indicates that the ad should be positioned at the bottom-left of the screen.
        BottomLeft,

        //! Indicates that the ad should be positioned at the bottom-right of the screen.
        BottomRight
    }

	// Constants used to indicate a user's gender.
    public enum Gender
    {
        //! Indicates the gender of the user is unknown.
        Unknown,

        //! Indicates that the user is male.
        Male,

        //! Indicates that the user is female.
        Female
    }

} // GoogleMobileAds.Api
