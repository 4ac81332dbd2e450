ALTER TABLE [ProfileMovie] ADD [Unread] bit NULL;
ALTER TABLE [ProfileMovie] ADD [Recommendation] int NULL;
ALTER TABLE [ProfileMovie] ADD [IsInWishList] bit NULL;
