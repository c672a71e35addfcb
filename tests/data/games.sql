-- A series with a group point table, its teams, a live, two upcoming and a finished match, news and feeds.
REPLACE INTO STBL_SERIES (SERIESID, SERIES_NAME) VALUES (9201, 'Coastal Premier League');
REPLACE INTO STBL_TEAMS (TEAMID, TEAM_NAME, TEAM_IMAGE) VALUES
(9201, 'Mumbai Mavericks', 'mm.png'), (9202, 'Delhi Dynamos', 'dd.png'), (9203, 'Chennai Chargers', 'cc.png'), (9204, 'Kolkata Knights', '');
REPLACE INTO STBL_GAMES (GAMEID, SERIESID, TEAM1ID, TEAM2ID, GAME_TYPE, GAME_TIME, GAME_STATUS, VENUE, CITY, COUNTRY, GAME_INFO,
    TEAM1_RATE, TEAM1_LAMBI, TEAM2_RATE, TEAM2_LAMBI, LIVE_ON_TEXT, LIVE_ON, TOSS, UMPIRES, THIRD_UMPIRE, REFEREE, COMMENTS, MOM_PLAYERID) VALUES
(9201, 9201, 9201, 9202, 'T20', DATE_SUB(NOW(), INTERVAL 1 HOUR), 'LIVE', 'Wankhede Stadium', 'Mumbai', 'India', '12th Match',
    '45', '48', '52', '55', 'Live on Star Sports', 'star.png', 'Mumbai Mavericks won the toss', 'A Dar, B Nath', 'C Rao', 'D Shah', 'Rain expected', 9211),
(9202, 9201, 9203, 9204, 'ODI', DATE_ADD(NOW(), INTERVAL 1 DAY), 'UPCOMING', 'Chepauk', 'Chennai', 'India', '13th Match',
    '', '', '', '', '', '', '', '', '', '', '', NULL),
(9203, 9201, 9202, 9203, 'T20', DATE_SUB(NOW(), INTERVAL 2 DAY), 'FINISHED', 'Feroz Shah Kotla', 'Delhi', 'India', '11th Match',
    '', '', '', '', '', '', '', '', '', '', '', NULL),
(9204, 9201, 9204, 9201, 'TEST', '2030-03-15 09:30:00', 'UPCOMING', 'Eden Gardens', 'Kolkata', 'India', 'Final',
    '', '', '', '', '', '', '', '', '', '', '', NULL);
REPLACE INTO STBL_NEWS (NEWSID, GAMEID, NTITLE, NDATE, NS_DESC, IMAGEFILE) VALUES
(9201, 9201, 'Mavericks bat first', DATE_SUB(NOW(), INTERVAL 1 HOUR), 'Toss report', 'toss.jpg'),
(9202, NULL, 'Final venue confirmed', DATE_SUB(NOW(), INTERVAL 1 DAY), 'Kolkata hosts the final', '');
REPLACE INTO STBL_LIVE_FEEDS (FEEDID, FEEDS, FEED_DATE) VALUES
(9201, 'Mavericks 45/1 after 5 overs', DATE_SUB(NOW(), INTERVAL 30 MINUTE)),
(9202, 'Wicket! Opener caught at slip', DATE_SUB(NOW(), INTERVAL 20 MINUTE)),
(9203, 'Mavericks 80/2 after 10 overs', DATE_SUB(NOW(), INTERVAL 10 MINUTE));
REPLACE INTO STBL_POINT_GROUPS (GROUPID, SERIESID, GROUP_NAME) VALUES (9201, 9201, 'Group A'), (9202, 9201, 'Group B');
REPLACE INTO STBL_POINT_TEAMS (GROUPID, TEAMID) VALUES (9201, 9201), (9201, 9202), (9202, 9203), (9202, 9204);
REPLACE INTO STBL_POINT_VALUES (GROUPID, TEAMID, FIELDS, `VALUES`) VALUES
(9201, 9201, 'played', '3'), (9201, 9201, 'won', '3'), (9201, 9201, 'points', '6'), (9201, 9201, 'nrr', '+1.20'),
(9201, 9202, 'played', '3'), (9201, 9202, 'won', '1'), (9201, 9202, 'loose', '2'), (9201, 9202, 'points', '2'),
(9202, 9203, 'played', '2'), (9202, 9203, 'tie', '1'), (9202, 9203, 'no_result', '1'), (9202, 9203, 'points', '2'),
(9202, 9204, 'played', '2'), (9202, 9204, 'loose', '2'), (9202, 9204, 'points', '0');
